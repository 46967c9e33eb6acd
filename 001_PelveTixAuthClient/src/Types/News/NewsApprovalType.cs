namespace PelveTix.Auth.Client.Types.News
{
    /// <summary>
    /// How a news item gets approved; the stored value is the number.
    /// </summary>
    public enum NewsApprovalType
    {
        AutoApprovedBySystem = 0,       // Automatically Marked as approved by system
        FilterApproval = 1,             // Filtering pass, has a connected NewsFilterGroup
        ManualApproval = 2              // Waiting for manual user review
    }
}
