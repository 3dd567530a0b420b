/*
 * Common row type returned by the GetData import methods: an ID, a multi-select flag and
 * IComparable ordering.
 */
using System;
using MileLio.Commons.Exceptions;

namespace MileLio.Entities {
    public interface EntitySelectionData: IComparable {
        long ID { get; set; }
        bool IsMultiSelected { get; set; }
    }
}
