using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// A summary view the main form can reload in place.
    /// </summary>
    public interface IRefreshView
    {
        Task RefreshViewAsync();
    }
}
