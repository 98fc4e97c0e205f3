using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data
{
    /// <summary>
    /// Keeps the entities related to one parent entity (e.g. the e-mail links of a machine group),
    /// keyed by <typeparamref name="TRelatedKey"/>, and writes the changes when the parent is saved:
    /// <see cref="Save"/> deletes the stored relations that were removed, gives every new relation the
    /// parent's key (<typeparamref name="TBaseKey"/>) and inserts it, and updates a stored relation
    /// whose dirty check says it changed (when an update callback was given). After a save every
    /// relation counts as stored and unchanged.
    /// </summary>
    public sealed class RelatedEntityManager<TBaseKey, TRelatedKey, TEntity>
    {
        private readonly Action<TEntity, TBaseKey> _setBaseKey;
        private readonly Action<Connection, TEntity> _insert;
        private readonly Action<Connection, TEntity> _delete;
        private readonly Action<Connection, TEntity> _update;
        private readonly List<TRelatedKey> _order;
        private readonly Dictionary<TRelatedKey, Relation> _relations;
        private readonly Dictionary<TRelatedKey, Relation> _removed = new Dictionary<TRelatedKey, Relation>();

        public RelatedEntityManager(Action<TEntity, TBaseKey> setBaseKey, Action<Connection, TEntity> insert, Action<Connection, TEntity> delete)
            : this(setBaseKey, insert, delete, null)
        {
        }

        /// <param name="capacity">The number of relations expected, to size the manager for.</param>
        public RelatedEntityManager(Action<TEntity, TBaseKey> setBaseKey, Action<Connection, TEntity> insert, Action<Connection, TEntity> delete, int capacity)
            : this(setBaseKey, insert, delete, null, capacity)
        {
        }

        public RelatedEntityManager(Action<TEntity, TBaseKey> setBaseKey, Action<Connection, TEntity> insert, Action<Connection, TEntity> delete, Action<Connection, TEntity> update)
            : this(setBaseKey, insert, delete, update, 0)
        {
        }

        public RelatedEntityManager(Action<TEntity, TBaseKey> setBaseKey, Action<Connection, TEntity> insert, Action<Connection, TEntity> delete, Action<Connection, TEntity> update, int capacity)
        {
            if (capacity < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(capacity));
            }

            _order = new List<TRelatedKey>(capacity);
            _relations = new Dictionary<TRelatedKey, Relation>(capacity);
            _setBaseKey = setBaseKey ?? throw new ArgumentNullException(nameof(setBaseKey));
            _insert = insert ?? throw new ArgumentNullException(nameof(insert));
            _delete = delete ?? throw new ArgumentNullException(nameof(delete));
            _update = update;
        }

        /// <summary>
        /// The related entities, in the order they were bound or added.
        /// </summary>
        public IEnumerable<TEntity> RelatedEntities => _order.Select(key => _relations[key].Entity).ToList();

        /// <summary>
        /// True when a relation was added or removed, or a stored one reports a change, since the
        /// relations were bound or last saved.
        /// </summary>
        public bool IsDirty => _removed.Count > 0 || _relations.Values.Any(relation => !relation.Stored || relation.IsChanged());

        /// <summary>
        /// Adds a relation that is already stored (while the parent is read).
        /// </summary>
        public void BindExistingRelation(TBaseKey baseKey, TRelatedKey key, TEntity entity)
        {
            BindExistingRelation(baseKey, key, entity, null);
        }

        public void BindExistingRelation(TBaseKey baseKey, TRelatedKey key, TEntity entity, Func<bool> isDirty)
        {
            Put(key, new Relation(entity, true, isDirty));
        }

        /// <summary>
        /// Adds a relation, or replaces the entity of the relation with the same key. A relation that
        /// is given back the entity it had when stored (also after a remove) stays a stored one.
        /// </summary>
        public void AddRelation(TRelatedKey key, TEntity entity)
        {
            AddRelation(key, entity, null);
        }

        public void AddRelation(TRelatedKey key, TEntity entity, Func<bool> isDirty)
        {
            Relation stored;
            if (_relations.TryGetValue(key, out stored) && stored.Stored)
            {
                if (EqualityComparer<TEntity>.Default.Equals(stored.Entity, entity))
                {
                    stored.IsDirty = isDirty;
                    return;
                }

                // Another entity under a stored key: the stored row goes, the new one comes.
                _removed[key] = stored;
                Put(key, new Relation(entity, false, isDirty));
                return;
            }

            if (_removed.TryGetValue(key, out stored) && EqualityComparer<TEntity>.Default.Equals(stored.Entity, entity))
            {
                _removed.Remove(key);
                stored.IsDirty = isDirty;
                Put(key, stored);
                return;
            }

            Put(key, new Relation(entity, false, isDirty));
        }

        public bool TryGetEntity(TRelatedKey key, out TEntity entity)
        {
            Relation relation;
            if (_relations.TryGetValue(key, out relation))
            {
                entity = relation.Entity;
                return true;
            }

            entity = default(TEntity);
            return false;
        }

        public void RemoveRelation(TRelatedKey key)
        {
            Relation relation;
            if (!_relations.TryGetValue(key, out relation))
            {
                return;
            }

            _relations.Remove(key);
            _order.Remove(key);
            if (relation.Stored && !_removed.ContainsKey(key))
            {
                _removed.Add(key, relation);
            }
        }

        public void RemoveAllRelations()
        {
            foreach (var key in _order.ToList())
            {
                RemoveRelation(key);
            }
        }

        /// <summary>
        /// Writes the changes on <paramref name="connection"/>; <paramref name="baseKey"/> is the key of
        /// the saved parent, which new and updated relations are given.
        /// </summary>
        public void Save(Connection connection, TBaseKey baseKey)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            foreach (var removed in _removed.Values)
            {
                _delete(connection, removed.Entity);
            }

            _removed.Clear();

            foreach (var key in _order)
            {
                var relation = _relations[key];
                if (!relation.Stored)
                {
                    _setBaseKey(relation.Entity, baseKey);
                    _insert(connection, relation.Entity);
                    relation.Stored = true;
                }
                else if (_update != null && relation.IsChanged())
                {
                    _setBaseKey(relation.Entity, baseKey);
                    _update(connection, relation.Entity);
                }
            }
        }

        private void Put(TRelatedKey key, Relation relation)
        {
            if (!_relations.ContainsKey(key))
            {
                _order.Add(key);
            }

            _relations[key] = relation;
        }

        private sealed class Relation
        {
            internal Relation(TEntity entity, bool stored, Func<bool> isDirty)
            {
                Entity = entity;
                Stored = stored;
                IsDirty = isDirty;
            }

            internal TEntity Entity { get; }

            internal bool Stored { get; set; }

            internal Func<bool> IsDirty { get; set; }

            internal bool IsChanged()
            {
                return IsDirty != null && IsDirty();
            }
        }
    }
}
