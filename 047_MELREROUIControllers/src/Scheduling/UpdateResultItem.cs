/*
 * Wraps an UpdateResultDto so callers read its description and error text through a read-only
 * view. Bind turns a result array into items in the same order.
 */
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.UI.Controllers.Scheduling
{
    public sealed class UpdateResultItem
    {
        readonly UpdateResultDto _updateResultDto;

        public UpdateResultItem(UpdateResultDto updateResultDto)
        {
            Argument.NotNull(updateResultDto, nameof(updateResultDto));

            _updateResultDto = updateResultDto;
        }

        public string Description
        {
            get { return _updateResultDto.Description; }
        }

        public string Error
        {
            get { return _updateResultDto.Error; }
        }

        public static UpdateResultItem[] Bind(UpdateResultDto[] results)
        {
            // A null array is rejected here, and a null element fails in the constructor's own
            // check.
            Argument.NotNull(results, nameof(results));

            return results.Select(r => new UpdateResultItem(r)).ToArray();
        }
    }
}
