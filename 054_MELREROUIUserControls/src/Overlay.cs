/*
 * Shows a busy overlay over the given control for as long as the object lives; disposing it
 * disposes the SplashScreenManager handle, which removes the overlay. A null owner is rejected
 * before anything is shown.
 */
using System;
using DevExpress.XtraSplashScreen;
using STCore = MELRERO.Core;

namespace MELRERO.UI.UserControls
{
	public sealed class Overlay : IDisposable
	{
		private readonly IOverlaySplashScreenHandle _busyIndicator;

		public Overlay(System.Windows.Forms.Control owner)
		{
			STCore.Argument.NotNull(owner, "owner");
			_busyIndicator = SplashScreenManager.ShowOverlayForm(owner);
		}

		public void Dispose()
		{
			_busyIndicator.Dispose();
		}
	}
}
