/*
 * Applies the states recorded by self-tracking entities to an ObjectContext. ApplyChanges first
 * gathers the whole graph reachable from the root. It follows data-member navigation properties,
 * items removed from collections and previous references. It attaches every entity as Added, then
 * moves each one to Unchanged, Modified or Deleted according to its ChangeTracker. Between those
 * steps it settles independent associations: added relationship entries between existing entities
 * are accepted unless a tracker recorded the addition, and recorded removals become deleted
 * relationships. StoreReferenceKeyValues is the companion for freshly read entities: it saves the
 * keys of independent references so the old related entity can still be named later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;

namespace MileLio.Entities
{
    /// <summary>
    /// Pasa al ObjectStateManager los estados que traen las entidades self-tracking de un grafo.
    /// </summary>
    public static class SelfTrackingEntitiesContextExtensions
    {
        /// <summary>
        /// Agrega al contexto el grafo de <paramref name="entity"/> con los estados, valores
        /// originales y altas/bajas de relaciones que registraron sus ChangeTracker.
        /// </summary>
        public static void ApplyChanges<TEntity>(this ObjectContext context, string entitySetName, TEntity entity) where TEntity : IObjectWithChangeTracker
        {
            if (context == null) throw new ArgumentNullException("context");
            if (entity == null) throw new ArgumentNullException("entity");
            var graph = new List<IObjectWithChangeTracker>();
            // The visited set compares by identity, so the entities' overridden Equals and
            // GetHashCode cannot merge two distinct instances. It also stops cycles such as a
            // parent and child pointing at each other.
            CollectGraph(entity, graph, new HashSet<object>(ReferenceEqualityComparer.Default));
            ObjectStateManager osm = context.ObjectStateManager;

            // Todo entra como Added (claves temporales: no chocan las entidades nuevas entre sí).
            foreach (var item in graph)
            {
                // Entities the context already tracks keep their entry. Only new ones are added,
                // the root into the given set and the rest into the set that
                // ContextExtensions.GetEntitySetName returns for their type name.
                ObjectStateEntry entry;
                if (!osm.TryGetObjectStateEntry(item, out entry))
                    context.AddObject(ReferenceEquals(item, entity) ? entitySetName : ContextExtensions.GetEntitySetName(item.GetType().Name, context), item);
            }
            // Second pass: it corrects only the entries this method just created as Added whose
            // tracker is not Added. An entity the context already tracked in another state is left
            // alone.
            foreach (var item in graph)
            {
                ObjectStateEntry entry = osm.GetObjectStateEntry(item);
                ObjectState state = item.ChangeTracker.State;
                if (state == ObjectState.Added || entry.State != EntityState.Added) continue;
                // Going to Unchanged first gives the entry a permanent key and makes original
                // values available, which an Added entry does not have.
                entry.ChangeState(EntityState.Unchanged);
                if (state == ObjectState.Modified)
                {
                    var original = entry.GetUpdatableOriginalValues();
                    foreach (var pair in item.ChangeTracker.OriginalValues)
                    {
                        // Keys that are not scalar columns return -1 and are skipped, for example
                        // a dotted reference key such as "Deposito.IDDeposito". Entity-valued
                        // originals are skipped too, because they are handled as relationships
                        // below. A recorded null is written as DBNull.Value.
                        int ordinal = IndexOf(original, pair.Key);
                        if (ordinal >= 0 && !(pair.Value is IObjectWithChangeTracker))
                            original.SetValue(ordinal, pair.Value ?? DBNull.Value);
                    }
                    // The entry ends as Modified only after the originals are written, so the
                    // update is compared against the values the client started from.
                    entry.ChangeState(EntityState.Modified);
                }
            }

            // Relaciones independientes (sin FK en la entidad): entre dos entidades ya existentes
            // quedan como estaban salvo las altas registradas.
            foreach (var rel in osm.GetObjectStateEntries(EntityState.Added).Where(e => e.IsRelationship).ToList())
            {
                // The ToList above snapshots the entries because AcceptChanges changes the set
                // being enumerated. A relationship entry holds the EntityKeys of its two ends in
                // CurrentValues[0] and [1].
                var ends = new[] { osm.GetObjectStateEntry((EntityKey)rel.CurrentValues[0]), osm.GetObjectStateEntry((EntityKey)rel.CurrentValues[1]) };
                var trackers = ends.Select(e => e.Entity as IObjectWithChangeTracker).ToArray();
                // A relationship touching a new entity, or an end that is not self-tracking, stays
                // Added.
                if (trackers.Any(t => t == null || t.ChangeTracker.State == ObjectState.Added)) continue;
                // Otherwise it is accepted as Unchanged unless either side recorded adding the
                // other, because attaching the graph as Added marked every existing link as new.
                bool recorded = RecordedAddition(trackers[0], ends[1].Entity) || RecordedAddition(trackers[1], ends[0].Entity);
                if (!recorded) rel.AcceptChanges();
            }

            // Bajas de relaciones independientes: quitados de una colección o referencia cambiada.
            foreach (var item in graph)
            {
                // Each entity removed from a collection loses its relationship with this item,
                // through the collection's property name.
                foreach (var pair in item.ChangeTracker.ObjectsRemovedFromCollectionProperties)
                    foreach (var removed in pair.Value)
                        DeleteRelationship(context, item, removed, pair.Key);
                // Original values that hold an entity (the previous reference object) or a
                // non-null dotted key (the stored key of a previous reference) also become deleted
                // relationships.
                foreach (var pair in item.ChangeTracker.OriginalValues.Where(p => p.Value is IObjectWithChangeTracker || (p.Value != null && p.Key.IndexOf('.') > 0)).ToList())
                    DeleteRelationship(context, item, pair.Value as IObjectWithChangeTracker, pair.Key);
            }

            // Entities marked Deleted are changed only after all relationship work above.
            foreach (var item in graph.Where(i => i.ChangeTracker.State == ObjectState.Deleted))
                osm.GetObjectStateEntry(item).ChangeState(EntityState.Deleted);
        }

        /// <summary>
        /// Guarda en ExtendedProperties la clave de cada referencia independiente de la entidad
        /// recién leída ("Navegacion.Clave"), para notar luego si la referencia cambió.
        /// </summary>
        public static void StoreReferenceKeyValues(this ObjectContext context, IObjectWithChangeTracker entity)
        {
            ObjectStateEntry entry;
            // Does nothing for null or for an entity the context does not track.
            if (entity == null || !context.ObjectStateManager.TryGetObjectStateEntry(entity, out entry)) return;
            var related = context.ObjectStateManager.GetRelationshipManager(entity).GetAllRelatedEnds();
            foreach (EntityReference reference in related.OfType<EntityReference>())
            {
                // The navigation is matched on both relationship full name and target role, since
                // an entity can have several references of the same type.
                var nav = Navigations(entry).FirstOrDefault(n => n.RelationshipType.FullName == reference.RelationshipName && n.ToEndMember.Name == reference.TargetRoleName);
                // Only independent associations with a known key are stored. Example: a reference
                // Deposito with key IDDeposito = 7 stores
                // ExtendedProperties["Deposito.IDDeposito"] = 7.
                if (nav == null || ((AssociationType)nav.RelationshipType).IsForeignKey || reference.EntityKey == null || reference.EntityKey.EntityKeyValues == null) continue;
                foreach (var key in reference.EntityKey.EntityKeyValues)
                    entity.ChangeTracker.ExtendedProperties[nav.Name + "." + key.Key] = key.Value;
            }
        }

        /// <summary>
        /// Reads the navigation properties from the EDM type of the entry's current record.
        /// </summary>
        static IEnumerable<NavigationProperty> Navigations(ObjectStateEntry entry)
        {
            return ((EntityType)entry.CurrentValues.DataRecordInfo.RecordType.EdmType).NavigationProperties;
        }

        // Un alta de relación vale si la colección la registró o si la referencia cambió.
        static bool RecordedAddition(IObjectWithChangeTracker source, object target)
        {
            var tracker = source.ChangeTracker;
            // The second test looks for a property currently pointing at target. It then requires
            // an original value under that property name or a key starting with "Name.". A
            // reference that was never reassigned has neither.
            return tracker.ObjectsAddedToCollectionProperties.Values.Any(l => l.Contains(target))
                || source.GetType().GetProperties().Any(p => p.GetIndexParameters().Length == 0 && ReferenceEquals(p.GetValue(source, null), target)
                    && tracker.OriginalValues.Keys.Any(k => k == p.Name || k.StartsWith(p.Name + ".")));
        }

        /// <summary>
        /// Marks the link through the navigation named by the part of originalKey before the first
        /// dot as Deleted. It returns early for an untracked source, an unknown navigation or a
        /// foreign-key association.
        /// </summary>
        static void DeleteRelationship(ObjectContext context, object source, object target, string originalKey)
        {
            ObjectStateEntry entry;
            string navigationProperty = originalKey.Split('.')[0];
            if (!context.ObjectStateManager.TryGetObjectStateEntry(source, out entry)) return;
            var nav = Navigations(entry).FirstOrDefault(n => n.Name == navigationProperty);
            if (nav == null || ((AssociationType)nav.RelationshipType).IsForeignKey) return;
            if (target == null)
            {
                // Referencia anterior no cargada: se la nombra por la clave guardada.
                var set = context.MetadataWorkspace.GetEntityContainer(context.DefaultContainerName, DataSpace.CSpace).BaseEntitySets.OfType<AssociationSet>()
                    .First(s => s.ElementType.FullName == nav.RelationshipType.FullName).AssociationSetEnds[nav.ToEndMember.Name].EntitySet;
                // Example: originalKey "Deposito.IDDeposito" gives navigation "Deposito" and key
                // member "IDDeposito", with the value stored under that key. The entity set is the
                // one on the association's target end.
                target = new EntityKey(context.DefaultContainerName + "." + set.Name, originalKey.Substring(navigationProperty.Length + 1), ((IObjectWithChangeTracker)source).ChangeTracker.OriginalValues[originalKey]);
            }
            context.ObjectStateManager.ChangeRelationshipState(source, target, navigationProperty, EntityState.Deleted);
        }

        /// <summary>
        /// Linear search over the field names, returning -1 when none matches.
        /// </summary>
        static int IndexOf(IDataRecord record, string name)
        {
            for (int i = 0; i < record.FieldCount; i++)
                if (record.GetName(i) == name) return i;
            return -1;
        }

        // Recorre las navegaciones, los quitados de colecciones y las referencias anteriores.
        static void CollectGraph(object item, List<IObjectWithChangeTracker> graph, HashSet<object> visited)
        {
            var tracked = item as IObjectWithChangeTracker;
            // Objects that are not self-tracking, and ones already visited, end the recursion.
            if (tracked == null || !visited.Add(item)) return;
            graph.Add(tracked);
            // Only the entity's data members: helper properties (PlanPagosTemp, ValeTemp ...) are not part of the graph.
            foreach (var prop in item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && p.CanWrite
                && Attribute.IsDefined(p, typeof(System.Runtime.Serialization.DataMemberAttribute))))
            {
                // Only properties typed as a tracked entity or as TrackableCollection are
                // followed. A collection is copied with ToList before recursing.
                if (!typeof(IObjectWithChangeTracker).IsAssignableFrom(prop.PropertyType) && !IsTrackableCollection(prop.PropertyType)) continue;
                object value = prop.GetValue(item, null);
                if (value is IObjectWithChangeTracker) CollectGraph(value, graph, visited);
                else if (value is IEnumerable) foreach (var child in ((IEnumerable)value).Cast<object>().ToList()) CollectGraph(child, graph, visited);
            }
            // Removed items and previous references are collected too, so both ends of each
            // relationship to delete are in the context.
            foreach (var removed in tracked.ChangeTracker.ObjectsRemovedFromCollectionProperties.Values.SelectMany(l => l).ToList())
                CollectGraph(removed, graph, visited);
            foreach (var original in tracked.ChangeTracker.OriginalValues.Values.OfType<IObjectWithChangeTracker>().ToList())
                CollectGraph(original, graph, visited);
        }

        /// <summary>
        /// Matches only the exact generic TrackableCollection&lt;T&gt;, not types derived from it.
        /// </summary>
        static bool IsTrackableCollection(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(TrackableCollection<>);
        }

        /// <summary>
        /// Identity comparer. RuntimeHelpers.GetHashCode returns the object-based hash even when
        /// GetHashCode is overridden, consistent with ReferenceEquals.
        /// </summary>
        class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Default = new ReferenceEqualityComparer();
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }
}
