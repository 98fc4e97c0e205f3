namespace AcObjectModel
{
    /// <summary>
    /// What a privilege rule does to the item it names: run it with administrator rights, or take
    /// them away.
    /// </summary>
    public enum Privilege
    {
        Elevate,
        Restrict,
    }
}
