/*
 * Holds the spotlight's content as one list per kind: workouts, routes, training plans,
 * challenges, events and rewards. Each list is settable and is null until something assigns it.
 */
namespace SoldeTia.Bff.Model.Response
{
	using System.Collections.Generic;

	/// <summary>
	/// Everything in the spotlight, by content type.
	/// </summary>
	public class SpotlightContractData
	{
		public List<WorkoutContractData> Workouts { get; set; }

		public List<RouteContractData> Routes { get; set; }

		public List<TrainingPlanContractData> TrainingPlans { get; set; }

		public List<ChallengeContractData> Challenges { get; set; }

		public List<EventContractData> Events { get; set; }

		public List<SpotlightRewardContractData> Rewards { get; set; }
	}
}
