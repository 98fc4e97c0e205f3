using Aom = ValroTro.Aom;

namespace ValroTro.Aom
{
	/// <summary>The base for all AOM exceptions.</summary>
	public class AomApplicationException
		: System.ApplicationException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public AomApplicationException()
			:base()
		{
		}

		/// <summary>
		/// Constructor taking a string that describes the exeption.
		/// </summary>
		public AomApplicationException(string strDescription)
			:base(strDescription)
		{
		}

		/// <summary>
		/// Constructor taking a string that describes the exeption.
		/// </summary>
		public AomApplicationException(string str, System.Exception innerException)
			:base(str, innerException)
		{
		}
	};

	/// <summary>Thrown by the API when you have tried to add or assign and object that is already owned.</summary>
	public class AomObjectAlreadyOwnedException
		:System.ApplicationException
	{
		/// <summary>Default constructor.</summary>
		public AomObjectAlreadyOwnedException()
			:base("ERROR: You have tried to add or assign an object that is already owned. ")
		{
		}

		/// <summary>Constructor taking a string representation of the error.</summary>
		public AomObjectAlreadyOwnedException(string str)
			:base(str)
		{
		}
	};
}
