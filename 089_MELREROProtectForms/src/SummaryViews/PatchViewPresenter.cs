/*
 * Keeps at most one PatchView per presenter. The view is created lazily with the owner form on the
 * first show request and reused afterwards, because the view hides rather than closes. Dispose
 * disposes the view and clears the reference, so a later show request builds a new one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Protect.Forms.SummaryViews
	{
	internal sealed class PatchViewPresenter : IDisposable
		{
		private readonly Form _owner;
		private PatchView _view;

		internal PatchViewPresenter(Form owner)
			{
			_owner = owner;
			}

		public void Dispose()
			{
			if (_view == null)
				return;

			_view.Dispose();
			_view = null;
			}

		internal void ShowPatchView()
			{
			// Creates the view only when _view is null; otherwise the existing, possibly hidden,
			// view is reused.
			LazyInitializer.EnsureInitialized(ref _view, () => CreateView(_owner));
			_view.ShowPatchView();
			}

		internal Task ShowPatchViewAsync(PatchGroupSummary group)
			{
			LazyInitializer.EnsureInitialized(ref _view, () => CreateView(_owner));
			return _view.ShowPatchViewAsync(group);
			}

		private static PatchView CreateView(Form owner)
			{
			PatchView aView = null;
			try
				{
				aView = new PatchView { Owner = owner };
				}
			catch (Exception)
				{
				aView?.Dispose();

				throw;
				}

			return aView;
			}
		}
	}
