using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.CodeGeneration;
using ValroTro.Aom.Events;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom.BranchManagement.Attributes;
using ValroTro.Aom.Attributes;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Base object within an <see cref="ValroTro.Aom.BranchManagement.LiveApplication"/>, which defines the top-level branches of the <see cref="LiveApplication"/>.
	/// </summary>
	/// <remarks>
	/// An <see cref="ValroTro.Aom.BranchManagement.Application"/> object can be inherited to provide an application-specific object representing the foundation for the <see cref="ValroTro.Aom.BranchManagement.LiveApplication"/> model.
	/// <para>To add a branch to the Application, define a public field of the appropriate <see cref="ValroTro.Aom.BranchManagement.BranchType"/>, typically <see cref="ValroTro.Aom.BranchManagement.BranchType.Consumer"/> or <see cref="ValroTro.Aom.BranchManagement.BranchType.Provider"/>.</para>
	/// <para>An <see cref="ValroTro.Aom.BranchManagement.BranchType.Consumer"/> branch stores data retrieved by an <see cref="ValroTro.Aom.BranchManagement.ILiveConnectionManager"/> from a remote <i>ValroTro Agent</i>.</para>
	/// <para>A <see cref="ValroTro.Aom.BranchManagement.BranchType.Provider"/> branch is used by an <see cref="ValroTro.Aom.BranchManagement.ILiveConnectionManager"/> to store data retrieved from its host, for example the <see cref="ValroTro.Aom.BranchManagement.OperatingSystem"/> or a developer-defined <see cref="ValroTro.Aom.BranchManagement.IBranchManager"/>.</para>
	/// </remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), Serializable()]
	public class Application : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Consumer records are added first, then provider records. m_keyedBranches maps each
		/// branch object back to its record.
		/// </summary>
		protected List<BranchRecord> m_branches;
		protected Dictionary<AomObjectBase, BranchRecord> m_keyedBranches;
		
		#region Protected constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ValroTro.Aom.BranchManagement.Application"/> class.
		/// </summary>
		public Application()
		{
		}

		#endregion Protected constructors

		#region Protected methods
		
		/// <summary>
		/// Must run only after the branch fields hold objects, because subscription dereferences
		/// each field's value.
		/// </summary>
		protected void Initialize()
		{
			SubscribeToBranches();
		}

		#endregion

		#region Public methods overrides

		#region OnPropertyChanged

		/// <summary>
		/// PropertyChanged is raised first, then the list is rebuilt. This moves the handlers from
		/// a replaced branch object onto the new one.
		/// </summary>
		public void OnPropertyChanged(string propertyName)
		{
			//// Invoke event
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

			// Rebuild branch list
			SubscribeToBranches();
		}

		#endregion

		#endregion

		#region Public events

		/// <summary>
		/// This event is triggered when the value of a property of the class is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Public properties

		/// <summary>
		/// Built on first access if Initialize has not run.
		/// </summary>
		public List<BranchRecord> Branches
		{
			get
			{
				if (m_branches == null)
					SubscribeToBranches();
				return m_branches;
			}
		}

		#endregion	

		/// <summary>
		/// Enumerates the top-level branches in the <see cref="ValroTro.Aom.BranchManagement.Application"/> object.
		/// </summary>
		private void SubscribeToBranches()
		{
			// Handlers on the previous records are removed first, so a rebuild does not attach the
			// same handler twice.
			if (m_branches != null)
				UnsubscribeFromBranches();

			m_branches = new List<BranchRecord>();
			m_keyedBranches = new Dictionary<AomObjectBase, BranchRecord>();

			Type consumerAttributeType = typeof(AomConsumerBranchAttribute);
			Type instanceType = GetType();

			// GetFields() sees public fields only. Each field carrying the consumer attribute
			// becomes a Consumer record.
			foreach (FieldInfo fieldInfo in instanceType.GetFields())
			{
				object[] attributes = fieldInfo.GetCustomAttributes(consumerAttributeType, true);

				if (attributes.Length > 0)
				{
					AomConsumerBranchAttribute attribute = attributes[0] as AomConsumerBranchAttribute;
					BranchRecord record = new BranchRecord(attribute.SupportsAutomaticPropagation);

					record.BranchName = fieldInfo.Name;
					record.BranchType = BranchType.Consumer;
					// A null field, or one that is not an AomObjectBase, gives a null BranchValue,
					// and the handler subscription below then throws.
					record.BranchValue = fieldInfo.GetValue(this) as AomObjectBase;
					record.BranchNameOnAgent = attribute.BranchNameOnAgent;
					record.IsComBacked = attribute.IsComBacked;
					record.ComProgId = attribute.ComProgramIdentifier;

					record.BranchValue.Changing += new AomObjectBase.onChangeDelegate(BranchValue_Changing);
					record.BranchValue.InternalValidating+=new AomObjectBase.onChangeDelegate(BranchValue_InternalValidating);

					// The manager is read from a public field named after the branch with
					// "Manager" appended. A missing field, or a value that is not an IBranchManager,
					// becomes null; other lookup failures propagate out of the catch.
					try
					{
						// Add the branch manager IFF we have one defined for this branch
						record.BranchManager  = GetType().InvokeMember(record.BranchName + "Manager", BindingFlags.GetField, null, this, null) as IBranchManager;
					}
					catch (MissingFieldException)
					{
						record.BranchManager = null;
					}
					catch (System.Exception ex)
					{
						throw ex;
					}

					m_branches.Add(record);
				}
			}

			// Find provider branches
			Type providerAttributeType = typeof(AomProviderBranchAttribute);

			// A second pass over the same fields picks up provider branches. These records get no
			// branch manager and no COM settings.
			foreach (FieldInfo fieldInfo in instanceType.GetFields())
			{
				object[] attributes = fieldInfo.GetCustomAttributes(providerAttributeType, true);

				if (attributes.Length > 0)
				{
					AomProviderBranchAttribute attribute = attributes[0] as AomProviderBranchAttribute;
					BranchRecord record = new BranchRecord();

					record.BranchName = fieldInfo.Name;
					record.BranchType = BranchType.Provider;
					record.BranchValue = fieldInfo.GetValue(this) as AomObjectBase;
					record.BranchNameOnAgent = attribute.BranchNameOnAgent;
					// This is true unless the attribute usage sets it to false.
					record.AllowDownloadOnInitialConnect = attribute.AllowDownloadOnInitialConnect;

					record.BranchValue.Changing += new AomObjectBase.onChangeDelegate(BranchValue_Changing);
					record.BranchValue.InternalValidating += new AomObjectBase.onChangeDelegate(BranchValue_InternalValidating);
					
					m_branches.Add(record);
				}
			}

			// Entries are keyed by branch object. Two fields holding the same object leave one
			// entry, pointing to the later record.
			foreach (BranchRecord record in m_branches)
				m_keyedBranches[record.BranchValue] = record;
		}

		/// <summary>
		/// Detaches handlers from the objects held in the current records. The records themselves
		/// stay in m_branches.
		/// </summary>
		protected void UnsubscribeFromBranches()
		{
			if (m_branches != null)
				foreach (BranchRecord branchRecord in m_branches)
				{
					branchRecord.BranchValue.Changing -= new AomObjectBase.onChangeDelegate(BranchValue_Changing);
					branchRecord.BranchValue.InternalValidating -= new AomObjectBase.onChangeDelegate(BranchValue_InternalValidating);
				}
		}

		/// <summary>
		/// Tags validation events with this application and, when the sender is a top-level branch
		/// object, with its branch name.
		/// </summary>
		private void BranchValue_InternalValidating(AomObjectBase sender, Events.AomEventArgsBase eventArgs)
		{
			eventArgs.MacroContext = this;

			if (m_keyedBranches.ContainsKey(sender))
				eventArgs.BranchName = m_keyedBranches[sender].BranchName;
		}

		/// <summary>
		/// Changing events receive only the macro context, not a branch name.
		/// </summary>
		private void BranchValue_Changing(AomObjectBase sender, AomEventArgsBase eventArgs)
		{
			eventArgs.MacroContext = this;
		}

		#region IDisposable Members

		/// <summary>
		/// Frees the macro context that the branch handlers set to this instance.
		/// </summary>
		public void Dispose()
		{
			ValroTro.Aom.MacroGeneration.Publisher.FreeMacroContext(this);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// The interface call goes to the public Dispose.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose();
		}

		#endregion
	}
}
