using System;
using System.Reflection;

using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace ValroTro.Aom.Generic
{
    /// <summary>
    /// Keeps an AomMap and its array view (AomMap.ArrayView) holding the same elements. When
    /// initialized the view is filled from the map; afterwards an insert, remove or clear on either
    /// side is repeated on the other. The map's own Remove(AomObjectBase) works through the view,
    /// so this is what takes such an element out of the map.
    /// </summary>
    [Serializable]
    public class AomArrayViewToMapSychronizationManager<T, TKey> where T : AomObjectBase
    {
        private AomArray<T> m_arrayView;
        private AomMap<TKey, T> m_map;

        // Set while one side is being changed to follow the other, so the echo is ignored.
        private bool m_synchronizing;

        /// <summary>
        /// A null view or map leaves the manager detached.
        /// </summary>
        public void Initialize(AomArray<T> arrayView, AomMap<TKey, T> map, ValroTro.Aom.Transactions.Manager transactionManager)
        {
            Uninitialize();
            if (arrayView == null || map == null)
            {
                return;
            }

            m_arrayView = arrayView;
            m_map = map;

            m_synchronizing = true;
            try
            {
                m_arrayView.Populate(m_map);
            }
            finally
            {
                m_synchronizing = false;
            }

            m_map.InternalValidating += OnMapChanged;
            m_arrayView.InternalValidating += OnArrayViewChanged;
        }

        public void Uninitialize()
        {
            if (m_map != null)
            {
                m_map.InternalValidating -= OnMapChanged;
            }
            if (m_arrayView != null)
            {
                m_arrayView.InternalValidating -= OnArrayViewChanged;
            }
            m_map = null;
            m_arrayView = null;
        }

        /// <summary>
        /// The view is not handed to the transaction manager: the manager checks each object it
        /// holds against the schema by class name, and a view array has none (its elements are
        /// the map's, which the map hands on itself).
        /// </summary>
        public void PropagateTransactionManager(ValroTro.Aom.Transactions.Manager theManager)
        {
        }

        private void OnMapChanged(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            // Only the map's own collection changes count, not changes inside its elements.
            if (m_synchronizing || m_arrayView == null || eventArgs.Sender != m_map)
            {
                return;
            }

            m_synchronizing = true;
            try
            {
                switch (eventArgs.Type)
                {
                    case Action.OnAfterInsert:
                        InsertArgs insertArgs = (InsertArgs)eventArgs;
                        T replaced = insertArgs.OldData as T;
                        if (replaced != null)
                        {
                            m_arrayView.Remove(replaced);
                        }
                        T inserted = insertArgs.NewData as T;
                        if (inserted != null && m_arrayView.IndexOf(inserted) == -1)
                        {
                            m_arrayView.Add(inserted);
                        }
                        break;

                    case Action.OnAfterRemove:
                        T removed = ((RemoveArgs)eventArgs).OldData as T;
                        if (removed != null)
                        {
                            m_arrayView.Remove(removed);
                        }
                        break;

                    case Action.OnAfterClear:
                        m_arrayView.Clear();
                        break;
                }
            }
            finally
            {
                m_synchronizing = false;
            }
        }

        private void OnArrayViewChanged(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            if (m_synchronizing || m_map == null || eventArgs.Sender != m_arrayView)
            {
                return;
            }

            m_synchronizing = true;
            try
            {
                switch (eventArgs.Type)
                {
                    case Action.OnAfterInsert:
                        T inserted = ((InsertArgs)eventArgs).NewData as T;
                        if (inserted != null && !m_map.Exists(KeyOf(inserted)))
                        {
                            m_map.Add(inserted);
                        }
                        break;

                    case Action.OnAfterRemove:
                        T removed = ((RemoveArgs)eventArgs).OldData as T;
                        if (removed != null)
                        {
                            TKey key = KeyOf(removed);
                            if (m_map.Exists(key))
                            {
                                m_map.Remove(key);
                            }
                        }
                        break;

                    case Action.OnAfterClear:
                        m_map.Clear();
                        break;
                }
            }
            finally
            {
                m_synchronizing = false;
            }
        }

        /// <summary>
        /// The map's key is the element property it names (AomMap.Key).
        /// </summary>
        private TKey KeyOf(T element)
        {
            PropertyInfo keyProperty = element.GetType().GetProperty(m_map.Key, BindingFlags.Public | BindingFlags.Instance);
            if (keyProperty == null)
            {
                throw new InvalidOperationException("The map key '" + m_map.Key + "' is not a property of " + element.GetType().FullName);
            }
            return (TKey)keyProperty.GetValue(element, null);
        }
    }
}
