// Stand-in for the maker's mapping types (CALBEREL.Atlas.VDir.Mapping), which can't be had:
// columns and records with the members this library, its example and its tests use.
using System.Collections.Generic;

namespace CALBEREL.Atlas.VDir.Mapping
{
    public interface IVDColumn
    {
        string ID { get; }
    }

    public class VDColumn : IVDColumn
    {
        public VDColumn(string a_id)
        {
            ID = a_id;
        }

        public string ID { get; }
    }

    public class VDValue
    {
        public VDValue(string a_name, object a_value)
        {
            Name  = a_name;
            Value = a_value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class VDRecord
    {
        public List<VDValue> Values { get; } = new List<VDValue>();

        public void AddValue(VDValue a_value)
        {
            Values.Add(a_value);
        }
    }
}
