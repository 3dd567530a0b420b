/*
 * Entity contract with an ID, key-shape information, a Validate hook and the entity's unique-key
 * constraints.
 */
using MileLio.Commons.Utils;
using System.Collections.Generic;

namespace MileLio.Commons.Interfaces
{
    public interface ISTEntity
    {
        long ID { get; }

        bool HasOnePropertyID { get; }

        string IDPropertyName { get; }

        void Validate();

        List<UniqueConstraint> GetUniqueKeyProperties();
    }
}
