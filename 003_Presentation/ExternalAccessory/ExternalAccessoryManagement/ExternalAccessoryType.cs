namespace Infrastructure.ExternalAccessory.ExternalAccessoryManagement
{
    // Saved as an int (preference "SelectedExternalAccessory"). The settings screen, the accessory manager and
    // the payment screen name the same devices differently; the second name of each pair is an alias.
    public enum ExternalAccessoryType
    {
        None = 0,
        VerifoneUnattended = 1,
        Verifone = VerifoneUnattended,
        VerifonePointDevice = 2,
        VerifonePoint = VerifonePointDevice,
        GenericUsbEftPinpad = 3,
        Embedded = GenericUsbEftPinpad
    }
}
