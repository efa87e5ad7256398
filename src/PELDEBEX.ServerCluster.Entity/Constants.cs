using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Constants
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// AdminRoleId "9c4fe2c2-5962-4bcd-a488-86776aca912d"
        /// </summary>
        public static readonly Guid AdminRoleId = new Guid("9c4fe2c2-5962-4bcd-a488-86776aca912d");
        /// <summary>
        /// EditorRoleId "08732c26-251c-44ae-a4f7-31eb20b529c0"
        /// </summary>
        public static readonly Guid EditorRoleId = new Guid("08732c26-251c-44ae-a4f7-31eb20b529c0");
        /// <summary>
        /// ContributorRoleId "5765f70c-f749-4782-b161-a3e88f029ae1"
        /// </summary>
        public static readonly Guid ContributorRoleId = new Guid("5765f70c-f749-4782-b161-a3e88f029ae1");
        /// <summary>
        /// ReaderRoleId "1465ac70-e774-4e7d-a16b-33c82c953e12"
        /// </summary>
        public static readonly Guid ReaderRoleId = new Guid("1465ac70-e774-4e7d-a16b-33c82c953e12");


        /// <summary>
        /// RootCompanyId "3ca07236-3403-49c3-8798-d9a38d381e26"
        /// </summary>
        public static readonly Guid RootCompanyId = new Guid("3ca07236-3403-49c3-8798-d9a38d381e26");

        /// <summary>
        /// RootCategoryId "1e87ecc0-bad2-4564-9325-c269423131bb"
        /// </summary>
        public static readonly Guid RootCategoryId = new Guid("1e87ecc0-bad2-4564-9325-c269423131bb");

        /// <summary>
        /// PublicCategoryId "a759d829-8e7c-4682-8d4b-0e3ecd3d831c"
        /// </summary>
        public static readonly Guid PublicCategoryId = new Guid("a759d829-8e7c-4682-8d4b-0e3ecd3d831c");

        #region Table Names
        /// <summary>
        /// CategoryHeaderTable
        /// </summary>
        public const string CategoryHeaderTable = "CategoryHeader";
        /// <summary>
        /// DefaultCompany name "Default"
        /// </summary>
        public const string DefaultCompanyName = "Default";
        /// <summary>
        /// CategoryTable
        /// </summary>
        public const string CategoryTable = "Category";
        /// <summary>
        /// CompanyTable
        /// </summary>
        public const string CompanyTable = "Company";
        /// <summary>
        /// ContactTable
        /// </summary>
        public const string ContactTable = "Contact";
        /// <summary>
        /// GoogleContactHeaderTable
        /// </summary>
        public const string GoogleContactHeaderTable = "GoogleContactHeader";
        /// <summary>
        /// ClipadContactHeaderTable
        /// </summary>
        public const string ClipadContactHeaderTable = "ClipadContactHeader";
        /// <summary>
        /// ClipadProjectHeaderTable
        /// </summary>
        public const string ClipadProjectHeaderTable = "ClipadProjectHeader";
        /// <summary>
        /// ProjectTable
        /// </summary>
        public const string ProjectTable = "Project";
        /// <summary>
        /// ProjectPropertyTable
        /// </summary>
        public const string ProjectPropertyTable = "ProjectProperty";
        /// <summary>
        /// RoleTable
        /// </summary>
        public const string RoleTable = "Role";
        /// <summary>
        /// UserTable
        /// </summary>
        public const string UserTable = "UserCV";
        /// <summary>
        /// UserSignatureTable
        /// </summary>
        public const string UserSignatureTable = "UserSignature";
        /// <summary>
        /// SharedEntityTable
        /// </summary>
        public const string SharedEntityTable = "SharedEntity";
        #endregion

        #region Column Names
        /// <summary>
        /// Constant for all column names of the Category header table
        /// </summary>
        public class CategoryHeader
        {
            /// <summary>
            /// Column Name of UserId 
            /// </summary>
            public const string UserId = "UserId";
            /// <summary>
            /// Column Name of CategoryId 
            /// </summary>
            public const string CategoryId = "CategoryId";
            /// <summary>
            /// Column Name of OutlookEntryId 
            /// </summary>
            public const string OutlookEntryId = "OutlookEntryId";
            /// <summary>
            /// Column Name of LastSync
            /// </summary>
            public const string LastSync = "LastSync";
            /// <summary>
            /// Column Name of LastSyncExternal
            /// </summary>
            public const string LastSyncExternal = "LastSyncExternal";
            /// <summary>
            /// Column Name of IsDeleted
            /// </summary>
            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// Constant for all column names of the Category table
        /// </summary>
        public class Category
        {
            /// <summary>
            /// Column Name of Path 
            /// </summary>
            public const string Path = "Path";
            /// <summary>
            /// Column Name of Name 
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column Name of Comment
            /// </summary>
            public const string Comment = "Comment";
            /// <summary>
            /// Column Name of ParentId
            /// </summary>
            public const string ParentId = "ParentId";
            /// <summary>
            /// Column Name of IndexUpdate
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";
            /// <summary>
            /// Column Name of IsOwner
            /// </summary>
            public const string IsOwner = "OwnerId";
            /// <summary>
            /// Column Name of CreatedOn
            /// </summary>
            public const string CreatedOn = "CreatedOn";
            /// <summary>
            /// Column Name of ModifiedOn
            /// </summary>
            public const string ModifiedOn = "ModifiedOn";
            /// <summary>
            /// Column Name of CreatedBy
            /// </summary>
            public const string CreatedBy = "CreatedBy";
            /// <summary>
            /// Column Name of ModifiedBy
            /// </summary>
            public const string ModifiedBy = "ModifiedBy";
        }

        /// <summary>
        /// Constant for all column names of the Company table
        /// </summary>
        public class Company
        {
            /// <summary>
            /// Column Name of Name 
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column Name of Comment 
            /// </summary>
            public const string Comment = "Comment";
            /// <summary>
            /// Column Name of Homepage
            /// </summary>
            public const string Homepage = "Homepage";
            /// <summary>
            /// Column Name of IndexUpdate 
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";
            /// <summary>
            /// Column Name of IsDisabled 
            /// </summary>
            public const string IsDisabled = "IsDisabled";
            /// <summary>
            /// Column Name of IsPurchased 
            /// </summary>
            public const string IsPurchased = "IsPurchased";
            /// <summary>
            /// Column Name of Priority 
            /// </summary>
            public const string Priority = "Priority";
            /// <summary>
            /// Column Name of CreatedOn 
            /// </summary>
            public const string CreatedOn = "CreatedOn";
            /// <summary>
            /// Column Name of ModifiedOn 
            /// </summary>
            public const string ModifiedOn = "ModifiedOn";
            /// <summary>
            /// Column Name of OwnerId
            /// </summary>
            public const string OwnerId = "OwnerId";
            /// <summary>
            /// Column Name of CreatedBy
            /// </summary>
            public const string CreatedBy = "CreatedBy";
            /// <summary>
            /// Column Name of ModifiedBy
            /// </summary>
            public const string ModifiedBy = "ModifiedBy";

        }

        /// <summary>
        /// Constant of all the column names of the vCompanyWithOwner view
        /// </summary>
        public class CompanyOwner
        {
            /// <summary>
            /// Column Name of Id 
            /// </summary>
            public const string CompanySystemId = "CompanySystemId";
            /// <summary>
            /// Column Name of Name 
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column Name of Skype 
            /// </summary>
            public const string Skype = "Skype";
            /// <summary>
            /// Column Name of Facebook 
            /// </summary>
            public const string Facebook = "Facebook";
            /// <summary>
            /// Column Name of Twitter 
            /// </summary>
            public const string Twitter = "Twitter";
            /// <summary>
            /// Column Name of LinkedIn 
            /// </summary>
            public const string LinkedIn = "LinkedIn";
            /// <summary>
            /// Column Name of GooglePlus 
            /// </summary>
            public const string GooglePlus = "GooglePlus";
            /// <summary>
            /// Column Name of Website 
            /// </summary>
            public const string Website = "Website";
            /// <summary>
            /// Column Name of Email 
            /// </summary>
            public const string Email = "Email";
            /// <summary>
            /// Column Name of IsDisabled 
            /// </summary>
            public const string IsDisabled = "IsDisabled";
            /// <summary>
            /// Column Name of OwnerId 
            /// </summary>
            public const string OwnerId = "OwnerId";

            /// <summary>
            /// Column Name of FullAddress 
            /// </summary>
            public const string FullAddress = "FullAddress";
            /// <summary>
            /// Column Name of PostAddressId 
            /// </summary>
            public const string PostAddressId = "PostAddressId";
            /// <summary>
            /// Column Name of Street 
            /// </summary>
            public const string Street = "Street";
            /// <summary>
            /// Column Name of City 
            /// </summary>
            public const string City = "City";
            /// <summary>
            /// Column Name of Province 
            /// </summary>
            public const string Province = "Region";
            /// <summary>
            /// Column Name of PostalCode 
            /// </summary>
            public const string PostalCode = "Zip";
            /// <summary>
            /// Column Name of Country 
            /// </summary>
            public const string Country = "Country";
            /// <summary>
            /// Column Name of Label 
            /// </summary>
            public const string Label = "Label";
            /// <summary>
            /// Column Name of Default 
            /// </summary>
            public const string Default = "IsDefault";
            /// <summary>
            /// Column Name of Additional 
            /// </summary>
            public const string Additional = "Additional";
            /// <summary>
            /// Column Name of IsPurchased 
            /// </summary>
            public const string IsPurchased = "IsPurchased";
            /// <summary>
            /// Column Name of Priority 
            /// </summary>
            public const string Priority = "Priority";
        }

        /// <summary>
        /// Constant of all the column names of the Contact table
        /// </summary>
        public class Contact
        {
            /// <summary>
            /// Column Name of PhotoId 
            /// </summary>
            public const string PhotoId = "PhotoId";
            /// <summary>
            /// Column Name of Prefix 
            /// </summary>
            public const string Prefix = "Prefix";
            /// <summary>
            /// Column Name of FirstName 
            /// </summary>
            public const string FirstName = "FirstName";
            /// <summary>
            /// Column Name of LastName 
            /// </summary>
            public const string LastName = "LastName";
            /// <summary>
            /// Column Name of MiddleName 
            /// </summary>
            public const string MiddleName = "MiddleName";
            /// <summary>
            /// Column Name of JobTitle 
            /// </summary>
            public const string JobTitle = "JobTitle";
            /// <summary>
            /// Column Name of Comment 
            /// </summary>
            public const string Comment = "Comment";
            /// <summary>
            /// Column Name of Homepage 
            /// </summary>
            public const string Homepage = "Homepage";
            /// <summary>
            /// Column Name of IndexUpdate 
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";
            /// <summary>
            /// Column Name of IsDisabled 
            /// </summary>
            public const string IsDisabled = "IsDisabled";
            /// <summary>
            /// Column Name of IsPurchased 
            /// </summary>
            public const string IsPurchased = "IsPurchased";
            /// <summary>
            /// Column Name of Prohibited 
            /// </summary>
            public const string Prohibited = "Prohibited";
            /// <summary>
            /// Column Name of Priority 
            /// </summary>
            public const string Priority = "Priority";
            /// <summary>
            /// Column Name of Birthday 
            /// </summary>
            public const string Birthday = "Birthday";
            /// <summary>
            /// Column Name of CreatedOn
            /// </summary>
            public const string CreatedOn = "CreatedOn";
            /// <summary>
            /// Column name of User who created contact
            /// </summary>
            public const string CreatedBy = "CreatedBy";
            /// <summary>
            /// Column Name of ModifiedOn
            /// </summary>
            public const string ModifiedOn = "ModifiedOn";
            /// <summary>
            /// Column name of User who modified contact last
            /// </summary>
            public const string ModifiedBy = "ModifiedBy";
            /// <summary>
            /// Column Name of OwnerId
            /// </summary>
            public const string OwnerId = "OwnerId";
        }

        /// <summary>
        /// Constant of all the column names of the Contact table
        /// </summary>
        public class ContactWithDefaultEmail
        {
            /// <summary>
            /// Column Name of FirstName 
            /// </summary>
            public const string FirstName = "FirstName";
            /// <summary>
            /// Column Name of LastName 
            /// </summary>
            public const string LastName = "LastName";
            /// <summary>
            /// Column Name of EmailAddress 
            /// </summary>
            public const string Email = "Email";
            /// <summary>
            /// EntityId of contact/account (ContactEmailShortLong)
            /// </summary>
            public const string EntityId = "EntityId";
            /// <summary>
            /// EntityType of contact/account (ContactEmailShortLong)
            /// </summary>
            public const string EntityType = "EntityType";
        }

        /// <summary>
        /// Constant of all the column names of the vContactWithOwner table
        /// </summary>
        public class ContactOwner
        {
            /// <summary>
            /// Column Name of Id 
            /// </summary>
            public const string ContactSystemId = "ContactSystemId";
            /// <summary>
            /// Column Name of FirstName 
            /// </summary>
            public const string FirstName = "FirstName";
            /// <summary>
            /// Column Name of LastName 
            /// </summary>
            public const string LastName = "LastName";
            /// <summary>
            /// Column Name of Skype 
            /// </summary>
            public const string Skype = "Skype";
            /// <summary>
            /// Column Name of Facebook 
            /// </summary>
            public const string Facebook = "Facebook";
            /// <summary>
            /// Column Name of Twitter 
            /// </summary>
            public const string Twitter = "Twitter";
            /// <summary>
            /// Column Name of LinkedIn 
            /// </summary>
            public const string LinkedIn = "LinkedIn";
            /// <summary>
            /// Column Name of GooglePlus 
            /// </summary>
            public const string GooglePlus = "GooglePlus";
            /// <summary>
            /// Column Name of Website 
            /// </summary>
            public const string Website = "Website";
            /// <summary>
            /// Column Name of Email 
            /// </summary>
            public const string Email = "Email";
            /// <summary>
            /// Column Name of IsDisabled 
            /// </summary>
            public const string IsDisabled = "IsDisabled";
            /// <summary>
            /// Column Name of OwnerId 
            /// </summary>
            public const string OwnerId = "OwnerId";

            /// <summary>
            /// Column Name of FullAddress 
            /// </summary>
            public const string FullAddress = "FullAddress";
            /// <summary>
            /// Column Name of PostAddressId 
            /// </summary>
            public const string PostAddressId = "PostAddressId";
            /// <summary>
            /// Column Name of Street 
            /// </summary>
            public const string Street = "Street";
            /// <summary>
            /// Column Name of City 
            /// </summary>
            public const string City = "City";
            /// <summary>
            /// Column Name of Province 
            /// </summary>
            public const string Province = "Region";
            /// <summary>
            /// Column Name of PostalCode 
            /// </summary>
            public const string PostalCode = "Zip";
            /// <summary>
            /// Column Name of Country 
            /// </summary>
            public const string Country = "Country";
            /// <summary>
            /// Column Name of Label 
            /// </summary>
            public const string Label = "Label";
            /// <summary>
            /// Column Name of Default 
            /// </summary>
            public const string Default = "IsDefault";
            /// <summary>
            /// Column Name of IndexUpdate 
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";

            /// <summary>
            /// Column Name of Additional 
            /// </summary>
            public const string Additional = "Additional";
            /// <summary>
            /// Column Name of DateAdded 
            /// </summary>
            public const string DateAdded = "CreatedOn";

            /// <summary>
            /// Column Name of IsPurchased 
            /// </summary>
            public const string IsPurchased = "IsPurchased";
            /// <summary>
            /// Column Name of Prohibited 
            /// </summary>
            public const string Prohibited = "Prohibited";
            /// <summary>
            /// Column Name of Priority 
            /// </summary>
            public const string Priority = "Priority";
            /// <summary>
            /// Column Name of Birthday 
            /// </summary>
            public const string Birthday = "Birthday";
        }

        /// <summary>
        /// Constant for all column names of the GoogleContactHeader table
        /// </summary>
        public class GoogleContactHeader
        {
            /// <summary>
            /// Column Name of ContactId 
            /// </summary>
            public const string ContactId = "ContactId";
            /// <summary>
            /// Column Name of GoogleId 
            /// </summary>
            public const string GoogleId = "GoogleId";
            /// <summary>
            /// Column Name of UserId 
            /// </summary>
            public const string UserId = "UserId";
            /// <summary>
            /// Column Name of LastSyncExternal 
            /// </summary>
            public const string LastSyncExternal = "LastSyncExternal";
            /// <summary>
            /// Column Name of LastSync 
            /// </summary>
            public const string LastSync = "LastSync";
            /// <summary>
            /// Column Name of IsDeleted 
            /// </summary>
            public const string IsDeleted = "IsDeleted";
            /// <summary>
            /// Column Name of EmailAddress 
            /// </summary>
            public const string EmailAddress = "EmailAddress";
        }

        /// <summary>
        /// Constant for all column names of the ClipadContactHeader table
        /// </summary>
        public class ClipadContactHeader
        {
            /// <summary>
            /// Column Name of ContactId 
            /// </summary>
            public const string ContactId = "ContactId";
            /// <summary>
            /// Column Name of ClipadId 
            /// </summary>
            public const string ClipadId = "ClipadId";
            /// <summary>
            /// Column Name of UserId 
            /// </summary>
            public const string UserId = "UserId";
            /// <summary>
            /// Column Name of LastSyncExternal 
            /// </summary>
            public const string LastSyncExternal = "LastSyncExternal";
            /// <summary>
            /// Column Name of LastSync 
            /// </summary>
            public const string LastSync = "LastSync";
            /// <summary>
            /// Column Name of IsDeleted 
            /// </summary>
            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// Constant for all column names of the ClipadProjectHeader table
        /// </summary>
        public class ClipadProjectHeader
        {
            /// <summary>
            /// Column Name of ProjectId 
            /// </summary>
            public const string ProjectId = "ProjectId";
            /// <summary>
            /// Column Name of ClipadId 
            /// </summary>
            public const string ClipadId = "ClipadId";
            /// <summary>
            /// Column Name of UserId 
            /// </summary>
            public const string UserId = "UserId";
            /// <summary>
            /// Column Name of LastSyncExternal 
            /// </summary>
            public const string LastSyncExternal = "LastSyncExternal";
            /// <summary>
            /// Column Name of LastSync 
            /// </summary>
            public const string LastSync = "LastSync";
            /// <summary>
            /// Column Name of IsDeleted 
            /// </summary>
            public const string IsDeleted = "IsDeleted";
            /// <summary>
            /// Column Name of EmailAddress 
            /// </summary>
            public const string EmailAddress = "EmailAddress";

        }

        /// <summary>
        /// Constant for all column names of the Project table
        /// </summary>
        public class Project
        {
            /// <summary>
            /// Column Name of AllowItemPanels 
            /// </summary>
            public const string AllowItemPanels = "AllowItemPanels";
            /// <summary>
            /// Column Name of AllowEditStatus 
            /// </summary>
            public const string AllowEditStatus = "AllowEditStatus";
            /// <summary>
            /// Column Name of AllowEditPercentComplete 
            /// </summary>
            public const string AllowEditPercentComplete = "AllowEditPercentComplete";
            /// <summary>
            /// Column Name of AllowEditAll 
            /// </summary>
            public const string AllowEditAll = "AllowEditAll";
            /// <summary>
            /// Column Name of TicketId 
            /// </summary>
            public const string TicketId = "TicketId";
            /// <summary>
            /// Column Name of Name 
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column name of the Project Type Id foreign key
            /// </summary>
            public const string ProjectTypeId = "TypeId";
            /// <summary>
            /// Column Name of Comment 
            /// </summary>
            public const string Comment = "Comment";
            /// <summary>
            /// Column name of IndexUpdate
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";
            /// <summary>
            /// Column Name of CreatedOn
            /// </summary>
            public const string CreatedOn = "CreatedOn";
            /// <summary>
            /// Column Name of ModifiedOn
            /// </summary>
            public const string ModifiedOn = "ModifiedOn";
            /// <summary>
            /// Column Name of CreatedBy
            /// </summary>
            public const string CreatedBy = "CreatedBy";
            /// <summary>
            /// Column Name of ModifiedBy
            /// </summary>
            public const string ModifiedBy = "ModifiedBy";

            /// <summary>
            /// Column Name of OwnerId
            /// </summary>
            public const string OwnerId = "OwnerId";
            /// <summary>
            /// Column Name of Status
            /// </summary>
            public const string Status = "Status";
            /// <summary>
            /// Column Name of Priority
            /// </summary>
            public const string Priority = "Priority";
            /// <summary>
            /// Column Name of StartDate
            /// </summary>
            public const string StartDate = "StartDate";
            /// <summary>
            /// Column Name of DueDate
            /// </summary>
            public const string DueDate = "DueDate";
            /// <summary>
            /// Column Name of PercentComplete
            /// </summary>
            public const string PercentComplete = "PercentComplete";
        }

        /// <summary>
        /// Constant for all column names of the ProjectProperty table
        /// </summary>
        public class ProjectProperty
        {
            /// <summary>
            /// Column for the property's default value
            /// </summary>
            public const string Value = "Value";
            /// <summary>
            /// Column for the property's type
            /// </summary>
            public const string Type = "Type";
            /// <summary>
            /// Column for the property's name
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column for the property's icon index
            /// </summary>
            public const string IconIndex = "IconIndex";
        }


                /// <summary>
        /// Constant for all column names of the vProjectWithTypes table
        /// </summary>
        public class ProjectShort
        {
            /// <summary>
            /// Column Name of AllowItemPanels 
            /// </summary>
            public const string AllowItemPanels = "AllowItemPanels";
            /// <summary>
            /// Column Name of AllowEditStatus 
            /// </summary>
            public const string AllowEditStatus = "AllowEditStatus";
            /// <summary>
            /// Column Name of AllowEditPercentComplete 
            /// </summary>
            public const string AllowEditPercentComplete = "AllowEditPercentComplete";
            /// <summary>
            /// Column Name of AllowEditAll 
            /// </summary>
            public const string AllowEditAll = "AllowEditAll";
            /// <summary>
            /// Column for the name of the project
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column for the name of the project type
            /// </summary>
            public const string TypeName = "TypeName";
            /// <summary>
            /// Column Name of OwnerId
            /// </summary>
            public const string OwnerId = "OwnerId";
            /// <summary>
            /// Column for the project type's icon index
            /// </summary>
            public const string IconIndex = "IconIndex";
            /// <summary>
            /// Column Name of Status
            /// </summary>
            public const string Status = "Status";
            /// <summary>
            /// Column Name of Priority
            /// </summary>
            public const string Priority = "Priority";
            /// <summary>
            /// Column Name of StartDate
            /// </summary>
            public const string StartDate = "StartDate";
            /// <summary>
            /// Column Name of DueDate
            /// </summary>
            public const string DueDate = "DueDate";
            /// <summary>
            /// Column Name of PercentComplete
            /// </summary>
            public const string PercentComplete = "PercentComplete";
            /// <summary>
            /// Column name of the Project Type Id foreign key
            /// </summary>
            public const string ProjectTypeId = "TypeId";
        }
        /// <summary>
        /// Constant for all column names of the Role table
        /// </summary>
        public class Role
        {
            /// <summary>
            /// Column Name of IndexUpdate
            /// </summary>
            public const string IndexUpdate = "IndexUpdate";
            /// <summary>
            /// Column name of id of the parent role
            /// </summary>
            public const string ParentId = "ParentId";
            /// <summary>
            /// Column name of Role name
            /// </summary>
            public const string Name = "Name";
            /// <summary>
            /// Column name of OwnedEntity
            /// </summary>
            public const string OwnedEntity = "OwnedEntity";
            /// <summary>
            /// Column name of OwnedItem
            /// </summary>
            public const string OwnedItem = "OwnedItem";
            /// <summary>
            /// Column name of AllowShare
            /// </summary>
            public const string AllowShare = "AllowShare";
            /// <summary>
            /// Column name of SharedEntity
            /// </summary>
            public const string SharedEntity = "SharedEntity";
            /// <summary>
            /// Column name of SharedItem
            /// </summary>
            public const string SharedItem = "SharedItem";
            /// <summary>
            /// Column name of RunAs
            /// </summary>
            public const string RunAs = "RunAs";
            /// <summary>
            /// Column name of SystemConfig
            /// </summary>
            public const string SystemConfig = "SystemConfig";
        }

        /// <summary>
        /// Constant for all column names of the User table
        /// </summary>
        public class User
        {
            /// <summary>
            /// Column name of encrypted password
            /// </summary>
            public const string Password = "Password";
            /// <summary>
            /// Column name of public extra info like friends
            /// </summary>
            public const string PublicInfo = "PublicInfo";
            /// <summary>
            /// Column name of IsEnabled 
            /// </summary>
            public const string IsEnabled = "IsEnabled";
            /// <summary>
            /// Column name of User's permissions settings
            /// </summary>
            public const string RoleId = "RoleId";
            /// <summary>
            /// Column name of User name
            /// </summary>
            public const string Username = "Username";
            /// <summary>
            /// Column name of FirstName 
            /// </summary>
            public const string FirstName = "FirstName";
            /// <summary>
            /// Column name of MiddleName
            /// </summary>
            public const string MiddleName = "MiddleName";
            /// <summary>
            /// Column name of LastName 
            /// </summary>
            public const string LastName = "LastName";
            /// <summary>
            /// Column name of FullName 
            /// </summary>
            public const string FullName = "FullName";
        }

        /// <summary>
        /// Constant for all column names of the User table 
        /// Minified
        /// </summary>
        public class UserMini
        {
            /// <summary>
            /// Column name of full name
            /// </summary>
            public const string Name = "Name";
        }

        /// <summary>
        /// Constant for all column names of the UserShort table 
        /// </summary>
        public class UserShort
        {
            /// <summary>
            /// Column name of contact id 
            /// </summary>
            public const string ContactId = "ContactId";
            /// <summary>
            /// Column name of FirstName 
            /// </summary>
            public const string FirstName = "FirstName";
            /// <summary>
            /// Column name of MiddleName
            /// </summary>
            public const string MiddleName = "MiddleName";
            /// <summary>
            /// Column name of LastName 
            /// </summary>
            public const string LastName = "LastName";
            /// <summary>
            /// Column name of IsEnabled 
            /// </summary>
            public const string IsEnabled = "IsEnabled";
        }

        /// <summary>
        /// Constant for all column names of the UserSignature table
        /// </summary>
        public class UserSignature
        {
            /// <summary>
            /// Column name of User's id 
            /// </summary>
            public const string UserId = "UserId";
            /// <summary>
            /// Column name of image file's id
            /// </summary>
            public const string BinaryFileId = "BinaryFileId";
            /// <summary>
            /// Column name of signature's name
            /// </summary>
            public const string Name = "Name";
        }

        /// <summary>
        /// Constant for all column names of the SharedEntity table
        /// </summary>
        public class SharedEntity
        {
            /// <summary>
            /// Column name of the category Id
            /// </summary>
            public const string CategoryId = "CategoryId";
            /// <summary>
            /// Column name of the share's linked item type
            /// </summary>
            public const string EntityType = "EntityType";
            /// <summary>
            /// Column name of the share's linked item id
            /// </summary>
            public const string EntityId = "EntityId";
            /// <summary>
            /// Column name of the User's id
            /// </summary>
            public const string UserId = "UserId";
        }

        #endregion
    }

}
