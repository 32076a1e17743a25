/*
 * Reads and updates user data on the BFF host: a segmentation profile, a string data store, user
 * details, zones and an estimated FTP value. Each method builds a GET or POST operation from the
 * shared IClient with options.BffUrlHost and a fixed path. The POST calls attach a body before the
 * request is run, and every call awaits ExecuteAsync with ConfigureAwait(false) for a typed
 * result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SoldeTia.Bff.Model.Requests;
using SoldeTia.Bff.Model.Response;

namespace SoldeTia.Bff.Client.Common
{
  public class BffUserClient : IBffUserClient
  {
    private const string UserSegmentationProfile = "user/segmentation/profile";
    private const string GetDataStore = "/user/datastore/get";
    private const string UpdateDataStore = "/user/datastore/update";
    /// <summary>
    /// The User path serves both GetUserAsync and UpdateUserAsync, and only the HTTP method, GET or
    /// POST, tells them apart.
    /// </summary>
    private const string User = "/user";
    private const string GetUserZones = "/user/zones";
    private const string GetUserEstimatedFtp = "/user/estimated-ftp";

    private readonly IClient client;
    private readonly BffClientOptions options;

    internal BffUserClient(IClient client, BffClientOptions options)
    {
      this.options = options;
      this.client = client;
    }

    public async Task<UserSegmentationProfileType> GetUserSegmentationProfileAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, UserSegmentationProfile, ct);
      return await client.ExecuteAsync<UserSegmentationProfileType>(operation).ConfigureAwait(false);
    }

    public async Task<string> GetUserDataStoreAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, GetDataStore, ct);
      // The data store is read back as a plain string, not as a contract type.
      return await client.ExecuteAsync<string>(operation).ConfigureAwait(false);
    }

    public async Task<string> UpdateUserDataStoreAsync(string data, CancellationToken ct = default)
    {
      var operation = this.client.CreatePostOperation(options.BffUrlHost, UpdateDataStore, ct);
      // The data string is set as the body exactly as given, and the response is read back as a
      // string as well.
      operation.WithBody(data);
      return await client.ExecuteAsync<string>(operation).ConfigureAwait(false);
    }

    public async Task<UserDetailContractData> GetUserAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, User, ct);
      return await client.ExecuteAsync<UserDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<AllUserZonesContractData> GetUserZonesAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, GetUserZones, ct);
      return await client.ExecuteAsync<AllUserZonesContractData>(operation).ConfigureAwait(false);
    }

    public async Task<UserDetailContractData> UpdateUserAsync(UserDetailUpdateContractData data, CancellationToken ct = default)
    {
      var operation = this.client.CreatePostOperation(options.BffUrlHost, User, ct);
      // The update payload is wrapped in UpdateUserDetailRequestBody under UserDetail rather than
      // posted directly. The response is read as a full UserDetailContractData.
      operation.WithBody(new UpdateUserDetailRequestBody() { UserDetail = data });
      return await client.ExecuteAsync<UserDetailContractData>(operation).ConfigureAwait(false);
    }

    public async Task<UserEstimatedFtpContractData> GetUserEstimatedFtpAsync(CancellationToken ct = default)
    {
      var operation = this.client.CreateGetOperation(options.BffUrlHost, GetUserEstimatedFtp, ct);
      return await client.ExecuteAsync<UserEstimatedFtpContractData>(operation).ConfigureAwait(false);
    }
  }
}
