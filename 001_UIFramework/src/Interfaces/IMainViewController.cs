using System;
using System.Drawing;
using DevExpress.XtraEditors;

namespace UIFramework.Interfaces
{
	/// <summary>
	/// Abstraction of the MainForm controller.
	/// </summary>
	public interface IMainViewController : IMainView
	{
		/// <summary>
		/// Gets icon of assembly.
		/// </summary>
		Icon ApplicationIcon { get; }
		
		/// <summary>
		/// Sets application's title.
		/// </summary>
		string ApplicationTitle { set; }

		/// <summary>
		/// Set document's friendly title.
		/// </summary>
		string DocumentTitle { set; }

		/// <summary>
		/// Gets the Splitter.
		/// </summary>
		SplitterControl Splitter { get; }

		/// <summary>
		/// Sets the Window's title.
		/// </summary>
		string WindowTitle { set; }

		/// <summary>
		/// Add a site partitioned by Type
		/// </summary>
		/// <param name="type"></param>
		/// <param name="obj"></param>
		void AddSite(Type type, object obj);

		/// <summary>
		/// Remove the site that was partitioned by Type
		/// </summary>
		/// <param name="type"></param>
		void RemoveSite(Type type);

		/// <summary>
		/// Method used to Run the interface.
		/// </summary>
		void Run();

		/// <summary>
		/// Method used to update the interface.
		/// </summary>
		void Update();
	}
}
