/*
 * Clears gallery links in a data upgrade. It loads every EMM_PersonalImageGallery row, makes the
 * Users gallery column nullable and stops checking its foreign key, then reads the
 * EMM_PersonalGallery rows linked to each gallery. A gallery that has linked rows but none marked
 * default has the GalleryID of its first linked row set to NULL wherever that value appears in
 * EMM_PersonalImageGallery. Each read calls Access.Query and then drains the connection's
 * ADOReader into a list before the next query is issued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData122 : IUpdateData
    {
        /// <summary>
        /// Holds the Type and Id of one EMM_PersonalImageGallery row; the pair keys the lookup in
        /// EMM_PersonalGallery.
        /// </summary>
        private class PersonalImageGallery
        {
            public PersonalImageGallery(string type, Guid id)
            {
                Type = type;
                Id = id;
            }

            public string Type { get; set; }
            public Guid Id { get; set; }
        }

        private class Gallery
        {
            public Gallery(Guid id, bool isDefault)
            {
                Id = id;
                IsDefault = isDefault;
            }

            public Guid Id { get; set; }
            public bool IsDefault { get; set; }
        }

        public void Run(Access access)
        {
            // This list is loaded before the schema changes, so it reflects the rows as they stood
            // when the update started.
            IList<PersonalImageGallery> personalImageGallery = GetPersonalImahgeGalleries(access);

            // Both schema statements run once, before any row is changed inside the loop.
            UseAlterColumnGalleriesTableInUsers(access);

            DisableForeignKeyGalleriesTable(access);

            foreach (var instance in personalImageGallery)
            {
                IList<Gallery> galleries = GetGalleriesInPersonalImageGallery(access, instance);

                // A gallery with no linked rows, or with at least one default row, is left
                // unchanged.
                if (galleries.Count == 0 || galleries.Any(e => e.IsDefault))
                {
                    continue;
                }

                // Only the first row in reader order is used, so the GalleryID that gets cleared
                // depends on the order the database returns the rows in.
                SetGalleryIdToPersonalImageGallery(access, galleries[0].Id);
            }
        }

        private void SetGalleryIdToPersonalImageGallery(Access access, Guid galleryId)
        {
            Parameters parameters = new Parameters();
            parameters.Add("Id", galleryId);
            // This clears the column rather than writing the id, and it hits every
            // EMM_PersonalImageGallery row that holds this GalleryID, not only the current
            // gallery's row.
            access.ExecuteCommand("UPDATE EMM_PersonalImageGallery SET GalleryID = NULL WHERE GalleryID = @Id", parameters, 30);
        }

        private IList<Gallery> GetGalleriesInPersonalImageGallery(Access access, PersonalImageGallery instance)
        {
            Parameters parameters = new Parameters();
            // nameof yields "Type", which matches the @Type placeholder.
            parameters.Add(nameof(PersonalImageGallery.Type), instance.Type);
            parameters.Add("Id", instance.Id);
            access.Query("SELECT GalleryID, IsDefault FROM EMM_PersonalGallery WHERE Type = @Type AND Id = @Id", parameters, 30);
            IList<Gallery> galleries = new List<Gallery>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // The direct cast throws if GalleryID is NULL.
                    Guid galleryId = (Guid)reader["GalleryID"];
                    // Convert.ToBoolean accepts a bit or a numeric value, so an integer 1 is also
                    // read as true.
                    bool default_ = Convert.ToBoolean(reader[nameof(Gallery.IsDefault)]);
                    galleries.Add(new Gallery(galleryId, default_));
                }
            }
            return galleries;
        }

        private void UseAlterColumnGalleriesTableInUsers(Access access)
        {
            access.ExecuteCommand("ALTER TABLE Users ALTER COLUMN GalleryID uniqueidentifier NULL");
        }

        private void DisableForeignKeyGalleriesTable(Access access)
        {
            access.ExecuteCommand("ALTER TABLE Users NOCHECK CONSTRAINT FK_USERGALLERY");
        }

        private IList<PersonalImageGallery> GetPersonalImahgeGalleries(Access access)
        {
            access.Query("SELECT Id, Type FROM EMM_PersonalImageGallery", null, 30);
            IList<PersonalImageGallery> personalImageGallery = new List<PersonalImageGallery>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader[nameof(PersonalImageGallery.Id)];
                    string type = (string)reader[nameof(PersonalImageGallery.Type)];
                    personalImageGallery.Add(new PersonalImageGallery(type, id));
                }
            }
            return personalImageGallery;
        }
    }
}
