namespace MELRERO.Engines.ResultEntities
{
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Creates <see cref="DataContractSerializer" /> instances for result batches.
    /// </summary>
    public static class SerializerFactory
    {
        /// <summary>
        /// Creates a new <see cref="DataContractSerializer" />.
        /// </summary>
        /// <typeparam name="TResultType">The type of the resolution entities in the batch.</typeparam>
        /// <returns>A serializer for a <see cref="ResultBatch{TEntityResult}" /> of the given type.</returns>
        /// <remarks>
        /// This method returns a <see cref="DataContractSerializer" />, however it also sets up some additional configuration settings, such as known types on the serializer prior to returning it.
        /// </remarks>
        public static DataContractSerializer CreateSerializer<TResultType>() where TResultType : ResolutionEntityDto
        {
            // Known types let DataContractSerializer resolve the result entity, its generic
            // wrapper and the machine-related types; a derived type missing from here fails at
            // serialization.
            var types = new[]
            {
          typeof(TResultType),
          typeof(ResultsOriginator),
          typeof(Result<TResultType>),
          typeof(Machine),
          typeof(MachineResult),
          typeof(ResultType),
          typeof(MachineType),
          typeof(VirtualMachine)
        };

            // The root type is always ResultBatch of TResultType.
            return new DataContractSerializer(typeof(ResultBatch<TResultType>), types);
        }

        /// <summary>
        /// Creates a new <see cref="DataContractSerializer" /> with additional types.
        /// </summary>
        /// <typeparam name="TResultType">The type of the resolution entities in the batch.</typeparam>
        /// <param name="additionalTypes">Further known types for the serializer.</param>
        /// <returns>A serializer for a <see cref="ResultBatch{TEntityResult}" /> of the given type.</returns>
        /// <remarks>
        /// This method returns a <see cref="DataContractSerializer" />, however it also sets up some additional configuration settings, such as known types on the serializer prior to returning it.
        /// </remarks>
        public static DataContractSerializer CreateSerializer<TResultType>(params System.Type[] additionalTypes) where TResultType : ResolutionEntityDto
        {
            // This list matches the overload above, so both serializers know at least the same
            // types.
            var types = new[]
            {
          typeof(TResultType),
          typeof(ResultsOriginator),
          typeof(Result<TResultType>),
          typeof(Machine),
          typeof(MachineResult),
          typeof(ResultType),
          typeof(MachineType),
          typeof(VirtualMachine)
        };

            // Union drops duplicates, so passing a type that is already in the base list does no
            // harm. A null additionalTypes throws.
            return new DataContractSerializer(typeof(ResultBatch<TResultType>), additionalTypes.Union(types));
        }

        /// <summary>
        /// The maximum number of results in a batch.
        /// </summary>
        public const int MaxBatchSize = 1000;
    }
}
