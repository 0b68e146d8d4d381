/*
 * Holds an EFT authorisation outcome as one of four fixed values, compared by a private int, and
 * maps it onto the domain's payment status. Sucessful becomes Authorized and Offline becomes
 * Unknown. Error, Cancelled and the default value all become Rejected.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    // Not an enum: the payment code hands it on as the domain's authorisation status, so it converts implicitly.
    public struct AuthorizationStatus
    {
        public static readonly AuthorizationStatus Error = new AuthorizationStatus(0);
        public static readonly AuthorizationStatus Sucessful = new AuthorizationStatus(1);
        public static readonly AuthorizationStatus Offline = new AuthorizationStatus(2);
        public static readonly AuthorizationStatus Cancelled = new AuthorizationStatus(3);

        /// <summary>
        /// Holds 0 to 3. default(AuthorizationStatus) holds 0 and so equals Error.
        /// </summary>
        private readonly int value;

        private AuthorizationStatus(int value)
        {
            this.value = value;
        }

        public static bool operator ==(AuthorizationStatus a, AuthorizationStatus b)
        {
            return a.value == b.value;
        }

        public static bool operator !=(AuthorizationStatus a, AuthorizationStatus b)
        {
            return a.value != b.value;
        }

        public static implicit operator MelriVik.Omni.Domain.DataModel.Pos.Payments.AuthorizationStatus(AuthorizationStatus status)
        {
            if (status == Sucessful)
            {
                return MelriVik.Omni.Domain.DataModel.Pos.Payments.AuthorizationStatus.Authorized;
            }
            return status == Offline
                ? MelriVik.Omni.Domain.DataModel.Pos.Payments.AuthorizationStatus.Unknown
                : MelriVik.Omni.Domain.DataModel.Pos.Payments.AuthorizationStatus.Rejected;
        }

        /// <summary>
        /// Equals and GetHashCode agree with ==, so equal values hash alike when used as keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is AuthorizationStatus other && other.value == value;
        }

        public override int GetHashCode()
        {
            return value;
        }
    }
}
