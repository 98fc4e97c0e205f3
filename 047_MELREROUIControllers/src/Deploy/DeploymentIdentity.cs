/*
 * Pairs a deployment's Guid uid with its integer id. Equality, == and != and hashing all use only
 * the integer id, so two identities with the same id but different uids are equal.
 */
using System;

namespace MELRERO.UI.Controllers.Deploy
{
    public struct DeploymentIdentity : IEquatable<DeploymentIdentity>
    {
        #region Fields
        private readonly Int32 _id;
        private readonly Guid _uid;
        #endregion

        #region Ctor
        public DeploymentIdentity(Guid uid, Int32 id)
        {
            _uid = uid;
            _id = id;
        }
        #endregion

        #region Internal Properties
        internal Int32 Id
        {
            get { return _id; }
        }

        internal Guid Uid
        {
            get { return _uid; }
        }
        #endregion

        #region Equality Members
        public static Boolean operator ==(DeploymentIdentity left, DeploymentIdentity right)
        {
            return left.Equals(right);
        }

        public static Boolean operator !=(DeploymentIdentity left, DeploymentIdentity right)
        {
            return !left.Equals(right);
        }

        public override Boolean Equals(Object obj)
        {
            // A null argument, a boxed value of another type or any other object gives false.
            if(obj is DeploymentIdentity)
            {
                var value = (DeploymentIdentity) obj;
                return Equals(value);
            }

            return false;
        }

        public override Int32 GetHashCode()
        {
            // Hashes only the id so that it stays consistent with Equals, which ignores the uid.
            return _id.GetHashCode();
        }

        public Boolean Equals(DeploymentIdentity other)
        {
            return _id == other._id;
        }
        #endregion
    }
}
