namespace MELRERO.Virtual.Vim
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using MELRERO.Core;

    /// <summary>
    ///     Represents a collection of Ethernet cards attached to a VM guest on the hypervisor;
    ///     may be all currently connected or configured to be connected at the time of restart.
    /// </summary>
    public sealed class EthernetCardCollection : Collection<EthernetCard>
    {
        #region Methods

        /// <summary>
        ///     Given a set of original <see cref="StartConnectedState"/> rollback data from a prior attempted configuration
        ///     change, set all the values in the collection to the original <see cref="StartConnectedState"/>; this assumes
        ///     the Ethernet cards have not been altered since otherwise it could lead to odd results, which means it should be
        ///     imperative to reload the <see cref="EthernetCardCollection"/> prior to performing this method.
        /// </summary>
        /// <param name="startConnectedStates">
        ///     A non-<see langword="null"/> <see cref="IEnumerable{T}"/> of <see cref="StartConnectedState"/> representing
        ///     the original <see cref="EthernetCard"/> configuration states.
        /// </param>
        public void SetOriginalStartConnectedState(IEnumerable<StartConnectedState> startConnectedStates)
        {
            // Each state's Result is written back in place, so callers read outcomes from the
            // objects they passed.
            Argument.NotNull(startConnectedStates, nameof(startConnectedStates));

            foreach (StartConnectedState originalState in startConnectedStates) {
                EthernetCard ethernetCard = GetEthernetCardByKey(originalState.Key);

                // States are matched by device key; an unmatched key, or a card already at the
                // original value, ends up as EthernetCardNotFound.
                if (ethernetCard != null && ethernetCard.StartConnected != originalState.StartConnected) {
                    ethernetCard.SetStartConnectedState(originalState.StartConnected);
                    originalState.Result = SetStartConnectedStateResult.Succeeded;
                } else {
                    originalState.Result = SetStartConnectedStateResult.EthernetCardNotFound;
                }
            }
        }

        /// <summary>
        ///     Sets <see cref="EthernetCard.StartConnected"/> for each component in the collection to the
        ///     specified value, if they are not the same as before.
        /// </summary>
        /// <param name="startConnected">
        ///     A value to the set the <see cref="EthernetCard.StartConnected"/> property to.
        /// </param>
        /// <returns>
        ///     A <see cref="IEnumerable{T}"/> containing the successful change results from each of the individually
        ///     tracked <see cref="EthernetCard"/> originators; never <see langword="null"/>, but may be empty.
        /// </returns>
        public IList<StartConnectedState> SetStartConnectedState(bool startConnected)
        {
            // Cards that were already in the requested state return null and are filtered out, so
            // only real changes are recorded for rollback.
            return Items.Select(ethernetCard => ethernetCard.SetStartConnectedState(startConnected))
                .Where(originalState => originalState != null)
                .ToList();
        }

        private EthernetCard GetEthernetCardByKey(int key)
        {
            // Returns the first card with the key, or null.
            return Items.FirstOrDefault(ethernetCard => ethernetCard.Key == key);
        }

        #endregion
    }
}
