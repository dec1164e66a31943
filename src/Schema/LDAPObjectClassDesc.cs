// ReSharper disable once CheckNamespace 
// (DO NOT CHANGE NAMESPACE)
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Schema
{
	using System.Collections.Generic;

	/// <summary>
	/// A node of the object class graph. ParentNames holds the declared parent names, while Parents
	/// and Children hold the links that LDAPSchema resolves as classes arrive.
	/// </summary>
	public class LDAPObjectClassDesc
	{
		public string               Name           { get; private set; }

		public List<string>         Attributes     { get; private set; }
		public List<string>         ParentNames    { get; private set; }

		public List<LDAPObjectClassDesc>    Parents        { get; set; }
		public List<LDAPObjectClassDesc>    Children       { get; private set; }

		public LDAPObjectClassDesc(string a_name, List<string> a_parentNames, List<string> a_attributes)
		{
			Name        = a_name;
			ParentNames = a_parentNames;
			Attributes  = a_attributes;
			Parents     = new List<LDAPObjectClassDesc>();
			Children    = new List<LDAPObjectClassDesc>();
		}

		/// <summary>
		/// Adding the same child object twice has no effect; AddParent below follows the same rule.
		/// </summary>
		public void AddChild(LDAPObjectClassDesc a_child)
		{
			if (Children.Contains(a_child))
				return;
			Children.Add(a_child);
		}
		public void AddParent(LDAPObjectClassDesc a_parent)
		{
			if (Parents.Contains(a_parent))
				return;
			Parents.Add(a_parent);
		}
		/// <summary>
		/// Depends only on the declared names, so it is true even while no parent object has been
		/// linked yet.
		/// </summary>
		public bool HasParent()
		{
			return !(ParentNames == null || ParentNames.Count == 0);
		}
	}
}
