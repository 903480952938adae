namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

/// <summary>Which articles a query returns by their active flag and active period.</summary>
public enum ArticleActiveMode
{
    All = 0,
    Both = All,
    ActiveAndInActive = All,
    IncludingInactive = All,
    IgnoreActiveFlag = All,
    IgnoreArchived = All,
    WithEmpty = All,
    WithoutContent = All,

    /// <summary>Only articles switched on and inside their active period (ActiveBegin/ActiveEnd).</summary>
    Active = 1,
    Enabled = Active,
    OnlyActive = Active,
    FilterToActive = Active,
    WantResultActive = Active,
    BothOnlyActive = Active,
    ActiveAndSelfDeactivated = Active,
}
