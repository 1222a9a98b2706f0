namespace Melvanex.DataObjects
{
    /// <summary>
    /// What a journal entry records; FinalResolutionAction marks the closing step of a change set,
    /// which the last-change views leave out.
    /// </summary>
    public enum ChangeType
    {
        Create = 1,
        Update = 2,
        Delete = 3,
        FinalResolutionAction = 4
    }
}
