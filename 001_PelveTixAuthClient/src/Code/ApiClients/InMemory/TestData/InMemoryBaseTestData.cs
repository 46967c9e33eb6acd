/*
 * Builds a fixed set of in-memory test data for one application config and one tenant config: the
 * application, two users, two groups and one company. Users and groups are created lazily by their
 * properties and cached, so every later read, including the groups listed inside each user,
 * returns the same instances, while CreateBaseTestDataParams builds a fresh application each call.
 * Each user is built in steps: base fields first, then groups, roles and activities, and last
 * ApplyClaimsFromUser, which turns accounts, activities and roles into one deduplicated claim
 * list. Activities come either from every activity in the config or from the default activity-role
 * matrix filtered by the user's roles, and ids that cannot be resolved raise exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.TestData
{
    /// <summary>
    /// This is base test data for the sample application, it will be used to create the base of every test environment.
    /// </summary>
    public class InMemoryBaseTestData
    {
        #region Prefixes

        /// <summary>
        /// Prepended to a user's unique id to form the id of that user's custom field value, so
        /// each user gets a field id of its own.
        /// </summary>
        private const string CustomFieldId_Prefix = "AuthFenteVia_Auth_CustomField_User";

        #endregion Prefixes

        /// <summary>
        /// Both configs should be non-null before the builders run; the application, group, user
        /// and custom-field builders read them with no null check.
        /// </summary>
        public InMemoryBaseTestData(ApplicationConfig applicationConfig, TenantConfig tenantConfig)
        {
            ApplicationConfig = applicationConfig;
            TenantConfig = tenantConfig;
        }

        #region Public Variables
        public ApplicationConfig ApplicationConfig { get; set; }
        public TenantConfig TenantConfig { get; set; }

        /// <summary>
        /// Cache for Application, filled on first read and then returned unchanged;
        /// CreateBaseTestDataParams does not use it and builds a new application instead.
        /// </summary>
        private InMemoryApplicationModel _application_Base;
        public InMemoryApplicationModel Application
        {
            get
            {
                if (_application_Base == null)
                {
                    _application_Base = CreateApplication_Base();
                }

                return _application_Base;
            }
        }

        /// <summary>
        /// Supplies generated unique ids, user ids and account lists for the user builders.
        /// </summary>
        private InMemoryTestDataHelper _inMemoryTestDataHelper = new InMemoryTestDataHelper();

        /// <summary>
        /// Lazily built on first read; building it also creates Group_Users and Group_Sales,
        /// because the super admin's Groups list reads those properties.
        /// </summary>
        private InMemoryUserModel _user_SuperAdmin = null;
        public InMemoryUserModel User_SuperAdmin
        {
            get
            {
                if (_user_SuperAdmin == null)
                {
                    _user_SuperAdmin = CreateUser_SuperAdmin();
                }

                return _user_SuperAdmin;
            }
        }

        /// <summary>
        /// Lazily built; this user gets every role, the tenants from TenantDefinitions, and only
        /// the activities the default matrix grants to those roles.
        /// </summary>
        private InMemoryUserModel _user_MultiTenantSuperAdminMatrix = null;
        public InMemoryUserModel User_MultiTenantSuperAdminMatrix
        {
            get
            {
                if (_user_MultiTenantSuperAdminMatrix == null)
                {
                    _user_MultiTenantSuperAdminMatrix = CreateUser_MultiTenantSuperAdminMatrix();
                }

                return _user_MultiTenantSuperAdminMatrix;
            }
        }


        /// <summary>
        /// Cached so the same group instance appears in the base group list and in each user's
        /// Groups list; a change made through one reference shows in all of them.
        /// </summary>
        private InMemoryGroupModel _group_Users = null;
        public InMemoryGroupModel Group_Users
        {
            get
            {
                if (_group_Users == null)
                {
                    _group_Users = CreateGroup_UsingTemplate("TEST001", "Användare Test");
                }

                return _group_Users;
            }
        }

        private InMemoryGroupModel _group_Sales = null;
        public InMemoryGroupModel Group_Sales
        {
            get
            {
                if (_group_Sales == null)
                {
                    _group_Sales = CreateGroup_UsingTemplate("TEST002", "Försäljning Test");
                }

                return _group_Sales;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Bundles application, users, groups and companies; users and groups are the cached
        /// instances, so two calls share them, while the application is rebuilt on every call.
        /// </summary>
        public InMemoryTestDataParams CreateBaseTestDataParams()
        {
            InMemoryTestDataParams result = new InMemoryTestDataParams
            {
                Application = CreateApplication_Base(),
                Users = CreateBaseUsers(),
                Groups = CreateBaseGroups(),
                Companies = CreateBaseCompanies()
            };

            // Tenants starts empty from the params constructor, so it ends up holding exactly one
            // tenant per company, which with the single base company is one entry, and nothing
            // from TenantConfig.
            foreach (InMemoryCompanyModel company in result.Companies)
            {
                result.Tenants.Add(company.Tenant);
            }

            return result;
        }

        /// <summary>
        /// Maps every configured role one to one, keeping config order and any duplicates; new role
        /// objects are returned on each call, which matters because FixRolesToBeValid and other
        /// callers change them in place.
        /// </summary>
        public List<InMemoryRoleModel> GetAllActiveRoles()
        {
            List<InMemoryRoleModel> allActiveRoles = ApplicationConfig.Roles.Select(x => new InMemoryRoleModel
            {
                RoleId = x.RoleId,
                RoleName = x.Name
            }).ToList();

            return allActiveRoles;
        }

        /// <summary>
        /// Keeps the first config activity for each ActivityId and drops later ones with the same
        /// id, so config ids A, B, A give results A, B in that order.
        /// </summary>
        public List<InMemoryActivityModel> GetAllActiveActivities()
        {
            List<InMemoryActivityModel> results = new List<InMemoryActivityModel>();

            foreach (ActivityConfig activity in ApplicationConfig.Activities)
            {
                if (!results.Any(x => x.ActivityId == activity.ActivityId))
                {
                    InMemoryActivityModel newResult = new InMemoryActivityModel
                    {
                        ActivityId = activity.ActivityId,
                        ActivityName = activity.Name,
                        ClaimValue = activity.ClaimValue
                    };

                    results.Add(newResult);
                }
            }

            return results;
        }

        /// <summary>
        /// For each user role, every default matrix entry whose RoleIds contain the role's last id
        /// part adds its activity, found in the config list by an id ending with the entry's short
        /// ActivityId. Results are unique by ActivityId in first-found order, and an empty role
        /// list gives an empty result.
        /// </summary>
        public List<InMemoryActivityModel> GetActivitiesUsingAppConfigMatrix(IEnumerable<InMemoryRoleModel> userRoles)
        {
            List<InMemoryActivityModel> results = new List<InMemoryActivityModel>();

            List<ActivityRolesConfig> defaultActivityRoles = ApplicationConfig.DefaultActivityRoles;

            foreach (InMemoryRoleModel userRole in userRoles)
            {
                foreach (ActivityRolesConfig activityRole in defaultActivityRoles)
                {
                    // roleids are in form: applicationId:roleId now, to save space just take the last part of the id
                    string roleLastIdPart = AuthApiHelper.GetLastIdPart(userRole.RoleId);

                    // Contains is a substring test, not equality: an entry listing "x:Sales"
                    // matches a role whose last id part is "Sales".
                    if (activityRole.RoleIds.Any(x => x.Contains(roleLastIdPart)))
                    {
                        string activityId = activityRole.ActivityId;

                        // The first activity whose full id ends with the matrix's short id is
                        // used; a matrix entry with no such activity stops the whole build with
                        // the exception below.
                        ActivityConfig activity = ApplicationConfig.Activities.FirstOrDefault(x => x.ActivityId.EndsWith(activityId));
                        if (activity == null)
                        {
                            throw new Exception("The active AppConfigDefinition seems invalid! The auth matrix contains an activity not refered in the activity list! Id: "
                                + activityRole.ActivityId + ". Also check if the activity is blacklisted! Can't use blacklisted activities!");
                        }

                        // Several roles can grant the same activity; only the first occurrence is
                        // kept.
                        if (!results.Any(x => x.ActivityId == activity.ActivityId))
                        {
                            InMemoryActivityModel newResult = new InMemoryActivityModel
                            {
                                ActivityId = activity.ActivityId,
                                ActivityName = activity.Name,
                                ClaimValue = activity.ClaimValue
                            };

                            results.Add(newResult);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Rewrites each role in place from a short id to the full config id and name, using the
        /// first config role whose id ends with the given id, so a role "Admin" takes the id and
        /// name of the first config role ending in "Admin". An unmatched role throws, leaving roles
        /// earlier in the list already rewritten.
        /// </summary>
        public void FixRolesToBeValid(List<InMemoryRoleModel> userRoles)
        {
            foreach (InMemoryRoleModel role in userRoles)
            {
                RoleConfig foundRole = ApplicationConfig.Roles.FirstOrDefault(x => x.RoleId.EndsWith(role.RoleId));
                if (foundRole == null)
                {
                    throw new Exception("Can't find role in the selected ApplicationConfigDefinition: RoleId (EndsWith): " + role.RoleId);
                }

                role.RoleId = foundRole.RoleId;
                role.RoleName = foundRole.Name;
            }
        }

        /// <summary>
        /// Merges claims into user.Claims from three sources in order: each account's UserClaims,
        /// then one "activity" claim per activity carrying its ClaimValue, then one "role" claim
        /// per role carrying its RoleName. A claim whose type and value pair is already present is
        /// skipped, so calling this again adds nothing. Null Accounts, Activities or Roles are
        /// skipped, and a null account UserClaims is replaced by an empty list on the account
        /// itself.
        /// </summary>
        public void ApplyClaimsFromUser(InMemoryUserModel user)
        {
            // Created here because AddUserClaims reads and appends to user.Claims with no null
            // check.
            if (user.Claims == null)
            {
                user.Claims = new List<AuthClaimModel>();
            }

            if (user.Accounts != null)
            {
                foreach (var account in user.Accounts)
                {
                    if (account.UserClaims == null)
                    {
                        account.UserClaims = new List<AuthClaimModel>();
                    }

                    AddUserClaims(user, account.UserClaims);
                }
            }

            if (user.Activities != null)
            {
                var activityClaims = user.Activities.Select(x =>
                    new AuthClaimModel
                    {
                        Type = "activity",
                        Value = x.ClaimValue
                    }).ToList();

                AddUserClaims(user, activityClaims);
            }

            if (user.Roles != null)
            {
                var roleClaims = user.Roles.Select(x =>
                    new AuthClaimModel
                    {
                        Type = "role",
                        Value = x.RoleName
                    }).ToList();

                AddUserClaims(user, roleClaims);
            }
        }

        /// <summary>
        /// Linear scan per claim for a matching Type and Value; duplicates inside the incoming
        /// claims also collapse, because each added claim is visible to the next check.
        /// </summary>
        private void AddUserClaims(InMemoryUserModel user, IEnumerable<AuthClaimModel> claims)
        {
            foreach (var claim in claims)
            {
                if (!user.Claims.Any(x => x.Type == claim.Type && x.Value == claim.Value))
                {
                    user.Claims.Add(claim);
                }
            }
        }

        /// <summary>
        /// Adds the tenant unless one with the same id and name is already listed; the same id with
        /// a different name is still added. user.Tenants must be non-null.
        /// </summary>
        public void AddUserTenant(InMemoryUserModel user, string tenantId, string tenantName)
        {
            if (!user.Tenants.Any(x => x.TenantId == tenantId && x.TenantName == tenantName))
            {
                user.Tenants.Add(new InMemoryTenantModel
                {
                    TenantId = tenantId,
                    TenantName = tenantName
                });
            }
        }

        /// <summary>
        /// Builds a new group object on every call in the configured tenant, with its id derived
        /// from nameOrUniqueId through ConfigIdHelper.GetId and fixed timestamps so the data does
        /// not vary between runs.
        /// </summary>
        public InMemoryGroupModel CreateGroup_UsingTemplate(string nameOrUniqueId, string name)
        {
            var group = new InMemoryGroupModel
            {
                GroupId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.FenteVia, ConfigEntityType.Group, nameOrUniqueId),
                Name = name,
                TenantId = TenantConfig.TenantId,
                CreatedUtc = new DateTime(2000, 9, 20),
                ModifiedUtc = new DateTime(2000, 10, 1),
                DeletedUtc = null
            };

            return group;
        }

        /// <summary>
        /// Builds a user with details, accounts, the configured tenant and one custom field value,
        /// but no groups, roles, activities or claims; callers set those and then call
        /// ApplyClaimsFromUser, as CreateUser_MultiTenantSuperAdminMatrix does. An empty password
        /// defaults to the user name, an empty uniqueId is generated, and displayName must be
        /// non-null.
        /// </summary>
        public InMemoryUserModel CreateUser_UsingTemplate(string displayName, string userName, string password = null, string uniqueId = null)
        {
            if (string.IsNullOrEmpty(password))
            {
                password = userName;
            }

            if (string.IsNullOrEmpty(uniqueId))
            {
                uniqueId = _inMemoryTestDataHelper.CreateUniqueUserId();
            }

            // handle display name capital letters (remove spaces)
            string capitalizedDisplayName = displayName.Replace(" ", "");

            // handle split of first name - lastname
            string firstName = string.Empty;
            string lastName = string.Empty;
            // Underscores split the display name: "A_B" gives A and B; a single part, as in "Multi
            // Tenant Super Admin User", becomes both first and last name; "A_B_C" gives AB and C;
            // with four or more parts the first two form the first name, the next two the last,
            // and the rest are dropped.
            string[] splitText = displayName.Split('_');
            if (splitText.Length == 1)
            {
                firstName = splitText.ElementAt(0);
                lastName = splitText.ElementAt(0);
            }
            if (splitText.Length == 2)
            {
                firstName = splitText.ElementAt(0);
                lastName = splitText.ElementAt(1);
            }
            if (splitText.Length == 3)
            {
                firstName = splitText.ElementAt(0) + splitText.ElementAt(1);
                lastName = splitText.ElementAt(2);
            }
            if (splitText.Length >= 4)
            {
                firstName = splitText.ElementAt(0) + splitText.ElementAt(1);
                lastName = splitText.ElementAt(2) + splitText.ElementAt(3);
            }

            // Contact fields use the display name with spaces removed, lowercased for email and
            // website, so "Multi Tenant Super Admin User" gives the email local part
            // "multitenantsuperadminuser_email", while the phone fields keep the original case.
            var user = new InMemoryUserModel
            {
                UserId = _inMemoryTestDataHelper.CreateUserId(uniqueId),
                FriendlyUserId = uniqueId,
                ExternalUserId = "EXT" + uniqueId,
                DisplayName = displayName,
                Detail = new InMemoryUserDetailModel
                {
                    FirstName = firstName,
                    LastName = lastName,
                    MainPhone = capitalizedDisplayName + " mainphone",
                    WorkPhone = capitalizedDisplayName + " workphone",
                    Email = capitalizedDisplayName.ToLower() + "_email@company.example",
                    OtherEmail = capitalizedDisplayName.ToLower() + "_otheremail@company.example",
                    Website = "https://" + capitalizedDisplayName.ToLower() + ".company.example",
                    Description = "" + displayName + " Description"
                },
                Accounts = _inMemoryTestDataHelper.CreateAccounts_UsingTemplate(userName, password, TenantConfig.TenantId, uniqueId),
                Tenants = new List<InMemoryTenantModel>
                {
                     new InMemoryTenantModel
                     {
                         TenantId = TenantConfig.TenantId,
                         TenantName = TenantConfig.Name,
                     }
                },
                CustomFieldValues = new List<InMemoryCustomFieldValue>
                {
                    CreateCustomFieldValue_UsingTemplate(uniqueId)
                },
                CreatedUtc = new DateTime(2001, 3, 21),
                ModifiedUtc = new DateTime(2002, 5, 11),
                DeletedUtc = null
            };

            return user;
        }

        /// <summary>
        /// The field id is the prefix followed by uniqueId, and the value is uniqueId itself, so
        /// each user's custom field value is tied to that user's id.
        /// </summary>
        public InMemoryCustomFieldValue CreateCustomFieldValue_UsingTemplate(string uniqueId)
        {
            var customField = new InMemoryCustomFieldValue
            {
                CustomFieldId = CustomFieldId_Prefix + uniqueId,
                Value = uniqueId,
                TenantId = TenantConfig.TenantId
            };

            return customField;
        }
        #endregion

        #region Create Helpers

        /// <summary>
        /// Reads roles from the config on every call, so the Application cache and
        /// CreateBaseTestDataParams get separate objects with equal content; TenantConfig is the
        /// only tenant listed.
        /// </summary>
        private InMemoryApplicationModel CreateApplication_Base()
        {
            // so now we have the ids and guids already, so lets bake it:
            var data = new InMemoryApplicationModel
            {
                ApplicationId = ApplicationConfig.ApplicationId,
                Name = ApplicationConfig.Name,
                SystemUrl = "https://test.company.example",
                TenantId = TenantConfig.TenantId,
                Roles = ApplicationConfig.Roles.Select(x => new InMemoryRoleModel
                {
                    RoleId = x.RoleId,
                    RoleName = x.Name
                }).ToList(),
                Tenants = new List<InMemoryTenantDetailModel>
                {
                    new InMemoryTenantDetailModel
                    {
                        TenantId = TenantConfig.TenantId,
                        TenantName = TenantConfig.Name,
                        CreatedUtc = new DateTime(2000, 9, 20),
                        ModifiedUtc = new DateTime(2000, 10, 1),
                        DeletedUtc = null
                    }
                }
            };

            return data;
        }

        /// <summary>
        /// Reading the properties builds both users on first use, super admin first; later calls
        /// return the same cached users.
        /// </summary>
        private List<InMemoryUserModel> CreateBaseUsers()
        {
            var results = new List<InMemoryUserModel>
            {
                User_SuperAdmin,
                User_MultiTenantSuperAdminMatrix
            };

            return results;
        }

        private List<InMemoryGroupModel> CreateBaseGroups()
        {
            var results = new List<InMemoryGroupModel>
            {
                Group_Users,
                Group_Sales
            };

            return results;
        }

        /// <summary>
        /// The company's tenant comes from TenantDefinitions.GetFenteViaTenant, not from
        /// TenantConfig, and it is the tenant that CreateBaseTestDataParams copies into the Tenants
        /// list.
        /// </summary>
        private List<InMemoryCompanyModel> CreateBaseCompanies()
        {
            var company = new InMemoryCompanyModel
            {
                OrganisationNumber = "000000-0000",
                OrganizationDisplayName = TenantDefinitions.GetFenteViaTenant().Name,
                BillingEmail = "invoice@company.example",
                Email = "kontakt@company.example",
                City = "Sampleville",
                CountryTwoLetterIsoCode = "SE",
                UniqueShortLowerName = "samplecompany",
                Description = "Sample Company in Sampleville Sweden",
                PhoneNumber = "000-000000",
                Url = "https://company.example",
                Tenant = new InMemoryTenantModel
                {
                    TenantId = TenantDefinitions.GetFenteViaTenant().TenantId,
                    TenantName = TenantDefinitions.GetFenteViaTenant().Name,
                }
            };

            var results = new List<InMemoryCompanyModel>
            {
                company
            };

            return results;
        }

        /// <summary>
        /// Unlike the template, the id comes straight from ConfigIdHelper.GetId, the account user
        /// name and password are fixed, and the user gets every role and every config activity
        /// rather than the matrix subset.
        /// </summary>
        private InMemoryUserModel CreateUser_SuperAdmin()
        {
            string uniqueId = _inMemoryTestDataHelper.CreateUniqueUserId();

            var superAdminUser = new InMemoryUserModel
            {
                UserId = ConfigIdHelper.GetId("PelveTix", ConfigModuleType.FenteVia, ConfigEntityType.User, uniqueId),
                FriendlyUserId = uniqueId,
                ExternalUserId = "EXT" + uniqueId,
                DisplayName = "Super Test Admin",
                Detail = new InMemoryUserDetailModel
                {
                    FirstName = "Super",
                    LastName = "Admin",
                    MainPhone = "SA: mainphone",
                    WorkPhone = "SA: workphone",
                    Email = "saemail@company.example",
                    OtherEmail = "saotheremail@company.example",
                    Website = "https://sawebsite.company.example",
                    Description = "Super Admin Description"
                },
                Accounts = _inMemoryTestDataHelper.CreateAccounts_UsingTemplate("vpadmin", "vpadmin", TenantConfig.TenantId, uniqueId),
                Tenants = new List<InMemoryTenantModel>
                {
                     new InMemoryTenantModel
                     {
                         TenantId = TenantConfig.TenantId,
                         TenantName = TenantConfig.Name,
                     }
                },
                Groups = new List<InMemoryGroupModel>
                {
                    Group_Users,
                    Group_Sales
                },
                Roles = GetAllActiveRoles(),
                CustomFieldValues = new List<InMemoryCustomFieldValue>
                {
                     CreateCustomFieldValue_UsingTemplate(uniqueId)
                },
                CreatedUtc = new DateTime(2000, 9, 20),
                ModifiedUtc = new DateTime(2000, 10, 1),
                DeletedUtc = null
            };

            // get all activities
            superAdminUser.Activities = GetAllActiveActivities();

            // SuperAdmin check
            if (!AuthDefinitions.SuperAdmin.IsSuperAdmin(superAdminUser.Accounts.ElementAt(0).UserName))
            {
                // Reached when AuthDefinitions.SuperAdmin does not accept the fixed account user
                // name; the check also needs the account helper to return at least one account, or
                // ElementAt(0) throws first.
                throw new Exception("Super Test Admin is not super admin!");
            }

            // Runs last so the roles and activities set above become role and activity claims.
            ApplyClaimsFromUser(superAdminUser);

            return superAdminUser;
        }

        /// <summary>
        /// Starts from the template, then sets groups, every role, extra tenants and matrix
        /// activities; activities must come after roles because the matrix lookup reads user.Roles.
        /// </summary>
        private InMemoryUserModel CreateUser_MultiTenantSuperAdminMatrix()
        {
            InMemoryUserModel user = CreateUser_UsingTemplate("Multi Tenant Super Admin User", "multitenantuser");

            // set groups specific for this user
            user.Groups = new List<InMemoryGroupModel>
            {
                Group_Users,
                Group_Sales
            };

            // set roles
            user.Roles = GetAllActiveRoles();

            // for mutli tenant scenario, set both tenants for the user
            AddUserTenant(user, TenantDefinitions.GetFenteViaTenant().TenantId, TenantDefinitions.GetFenteViaTenant().Name);
            // AddUserTenant skips a tenant whose id and name are already listed, so if
            // TenantConfig matches one of these two, the user ends with two tenants instead of
            // three.
            AddUserTenant(user, TenantDefinitions.GetTestTenant().TenantId, TenantDefinitions.GetTestTenant().Name);

            // set default app config matrix activities
            user.Activities = GetActivitiesUsingAppConfigMatrix(user.Roles);

            // Must follow the activity step; called earlier, it would leave out the activity
            // claims.
            ApplyClaimsFromUser(user);

            return user;
        }
        #endregion

    }
}
