namespace ZeroTypes.ZeroTypes.Enums
{
    /// <summary>
    /// Single fires once per BeginFire; Continuous fires repeatedly until EndFire.
    /// </summary>
    public enum WeaponFireingMode
    {
        Single = 0,
        Continuous = 1
    }
}
