/*
 * Fetches maintenance windows for a tenant from a maintenance API. The base connection gets the
 * settings' ApiUrl and an empty list of additional connections. Unlike the other clients here,
 * GetWindows applies no basic authentication. It sends the tenant, quantity, maintenance password
 * and application ids as parameters to a GET, and returns the result unchanged.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.Maintenance;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientMaintenanceService : RestClientBaseService, IClientMaintenanceService
    {
        IAuthContractLogger _logger;

        public RestClientMaintenanceService(MaintenanceSettingsConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper)
            : base(new AuthClientConnection { ApiUrl = clientConnection.ApiUrl, AdditionalConnections = new List<AuthClientAdditionalConnection>() }, logger, clientHelper, apiHelper)
        {
            _logger = logger;
        }

        public IEnumerable<MaintenanceWindowListModel> GetWindows(MaintenanceWindowParam maintenanceWindowParam)
        {
            List<System.Tuple<string, object>> queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("tenantId", maintenanceWindowParam.TenantId),
                new System.Tuple<string, object>("quantity", maintenanceWindowParam.Quantity),
                new System.Tuple<string, object>("secretMaintenancePassword", maintenanceWindowParam.SecretMaintenancePassword)
            };

            // Each application id adds its own "applicationIds" entry, so the name repeats once
            // per id; an empty list adds none. A null ApplicationIds would throw when the loop
            // starts.
            foreach (var applicationId in maintenanceWindowParam.ApplicationIds)
            {
                queryStringParams.Add(new System.Tuple<string, object>("applicationIds", applicationId));
            }

            var result = Get<IEnumerable<MaintenanceWindowListModel>>("/api/maintenance/GetWindows", queryStringParams);

            return result;
        }
    }
}
