/*
 * Collects error messages as strings. Only this assembly can create it or add to it; callers read
 * the messages through a read-only list.
 */
using System.Collections.Generic;

namespace MELRERO.Services.Api.Protect
{
    public sealed class ActionState
    {
        private readonly List<string> _actionStateModel = new List<string>();

        internal ActionState() { }

        internal ActionState(string value) => this._actionStateModel.Add(value);

        internal int Count => _actionStateModel.Count;

        public IReadOnlyList<string> ActionStateErrors => _actionStateModel;

        internal void Add(string value) => this._actionStateModel.Add(value);
    }
}
