#region

using System;
using System.Xml.Serialization;

#endregion

namespace MELRERO.Services.VirtualDeployment
{
    [XmlRoot(Namespace = "http://schemas.smb.vmware.com/2011/11/Engines/VirtualMachineState.xsd", ElementName = "NetworkCard", IsNullable = false)]
    public sealed class NetworkCardInfo : IComparable, IComparable<NetworkCardInfo>
    {
        private int _networkCard;
        private bool _startConnected;

        public NetworkCardInfo()
        {
        }

        public NetworkCardInfo(int networkCard, bool startConnected)
        {
            _networkCard = networkCard;
            _startConnected = startConnected;
        }

        [XmlAttribute(AttributeName = "networkCard")]
        public int NetworkCard
        {
            get { return _networkCard; }
            set { _networkCard = value; }
        }

        [XmlAttribute(AttributeName = "startConnected")]
        public bool StartConnected
        {
            get { return _startConnected; }
            set { _startConnected = value; }
        }

        public int CompareTo(object obj)
        {
            // A non-NetworkCardInfo argument throws InvalidCastException. Null compares as greater
            // than null.
            return CompareTo((NetworkCardInfo)obj);
        }

        /// <summary>
        /// Ordering and equality use only the card number, and StartConnected is ignored. Any
        /// instance sorts after null.
        /// </summary>
        public int CompareTo(NetworkCardInfo other)
        {
            return other == null
                ? 1
                : _networkCard.CompareTo(other._networkCard);
        }

        #region Equality comparisons

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator ==(NetworkCardInfo left, NetworkCardInfo right)
        {
            // Two nulls are equal. Otherwise the result follows CompareTo on the card number.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.CompareTo(right) == 0;
        }

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator !=(NetworkCardInfo left, NetworkCardInfo right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return left.CompareTo(right) != 0;
        }

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator <(NetworkCardInfo left, NetworkCardInfo right)
        {
            // Null is less than any non-null instance.
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator >(NetworkCardInfo left, NetworkCardInfo right)
        {
            // Null is never greater than anything.
            if (ReferenceEquals(left, null))
                return false;

            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator >=(NetworkCardInfo left, NetworkCardInfo right)
        {
            // A null left operand is >= only a null right operand.
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);

            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        /// Compares this instance to a specified operand
        /// </summary>
        /// <param name="left">
        /// The operand on the left side of the operator
        /// </param>
        /// <param name="right">
        /// The operand on the right side of the operator
        /// </param>
        public static bool operator <=(NetworkCardInfo left, NetworkCardInfo right)
        {
            // A null left operand is <= anything, including null.
            if (ReferenceEquals(left, null))
                return true;

            return left.CompareTo(right) <= 0;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var instance = obj as NetworkCardInfo;

            // Equality matches the comparison: same card number means equal, whatever
            // StartConnected is.
            return instance != null && CompareTo(instance) == 0;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses only the card number, consistent with Equals.
            return _networkCard.GetHashCode();
        }

        #endregion
    }
}
