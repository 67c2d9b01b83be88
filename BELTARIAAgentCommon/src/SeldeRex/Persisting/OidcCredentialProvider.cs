/*
 * Treats the OidcCredential table as holding one credential. Reads return the first entity found
 * or null. Saves run through a short-lived provider built on this one's DataAccesser. Deletion
 * only clears the JWT credential of that entity and saves it again, leaving the row in place.
 */
namespace SeldeRex.Persisting
{
    using System.Collections.Generic;
    using BELTARIA.Agent.Common.Persisting;
    using SeldeRex.Entities;

    public class OidcCredentialProvider : EntityProvider<OidcCredentialEntity>
    {
        public OidcCredentialEntity getOidcCredential()
        {
            List<OidcCredentialEntity> entities = GetEntities();
            if (entities != null && entities.Count > 0)
                return entities[0];
            else
                return null;
        }

        public bool saveOidcCredential(OidcCredentialEntity entity)
        {
            if (entity == null)
                throw new PersistException("Invalid Oidc object");

            bool isSaveSuccessful = false;
            using (EntityProvider<OidcCredentialEntity> provider = new EntityProvider<OidcCredentialEntity>(this.DataAccesser))
            {
                isSaveSuccessful = provider.Save(entity, false);
            }
            return isSaveSuccessful;
        }

        public bool deleteOidcCredential()
        {
            OidcCredentialEntity entity = getOidcCredential();
            if (entity == null)
            {
                return false;
            }
            else
            {
                // The client id and both passwords are kept. True is returned once an entity
                // exists, without checking what the save returned.
                entity.JwtCredential = null;
                saveOidcCredential(entity);
                return true;
            }
        }
    }
}
