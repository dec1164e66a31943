// ReSharper disable once CheckNamespace 
// (DO NOT CHANGE NAMESPACE)
// ReSharper disable CheckNamespace
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Schema
// ReSharper restore CheckNamespace
{
	using System;
	using System.Linq;

	using System.Collections.Generic;

	/// <summary>
	/// Holds the object class hierarchy in the order classes are added. Classes without parent
	/// names are kept as roots, and other classes hang under their resolved parents. Classes whose
	/// parent has not arrived yet wait in a separate list.
	/// </summary>
	public class LDAPSchema
	{
		private readonly List<LDAPObjectClassDesc> m_objClasses;
		/// <summary>
		/// These are subtrees whose top class declares a parent that has not been added yet. They
		/// are not reachable from m_objClasses, so the UI and attribute queries do not see them
		/// until they are adopted.
		/// </summary>
		private List<LDAPObjectClassDesc> m_objClassesWithoutParent;

	    internal List<LDAPObjectClassDesc> UnitTest_GetSchema { get { return m_objClasses; } }

		public LDAPSchema()
		{
            m_objClasses = new List<LDAPObjectClassDesc>();
            m_objClassesWithoutParent = new List<LDAPObjectClassDesc>();
		}
		public bool Filled { get { return m_objClasses.Count > 0; } }

		/// <summary>
		/// Classes can arrive in any order. For example, adding "person" (parent "top") first parks
		/// it; when "top" later arrives with no parents, it becomes a root and adopts "person" from
		/// the parked list.
		/// </summary>
		public void AddObjectClass(LDAPObjectClassDesc a_objClass)
		{
			LDAPObjectClassDesc parent = null;
			List<LDAPObjectClassDesc> children;
			// The first class with no parent names is simply added as a root; it still passes
			// through the adoption step below.
			if ((m_objClasses.Count == 0) && (!a_objClass.HasParent()))
			{
				m_objClasses.Add(a_objClass);
			}
			else
			{
				// A further root goes on below, so that classes parked for it are adopted.
				if ((!a_objClass.HasParent()) && (!m_objClasses.Contains(a_objClass)))
				{
					m_objClasses.Add(a_objClass);
				}
				var parents = new List<LDAPObjectClassDesc>();
				// Parent names are looked up anywhere in the tree, roots and descendants alike. A
				// class with several found parents is linked under each of them, so the same
				// object can appear in several Children lists.
				a_objClass.ParentNames?.ForEach(x =>
				{
					if (TryGetParent(x, m_objClasses, out parent))
						parents.Add(parent);
				});
				if (parents.Count > 0)
				{
					parents.ForEach(x =>
					{
						x.AddChild(a_objClass);
						a_objClass.AddParent(x);
					});

					// Once the class is attached to the tree, parked classes whose first declared
					// parent is this class move under it and leave the parked list.
					if (TryGetChildren(a_objClass.Name, m_objClassesWithoutParent, out children))
					{
						// ReSharper disable once AccessToForEachVariableInClosure
						children.ForEach(x =>
						{
							x.AddParent(a_objClass);
							a_objClass.AddChild(x);
							m_objClassesWithoutParent.Remove(x);
						});
					}
					return;
				}
			}
			if (TryGetChildren(a_objClass.Name, m_objClassesWithoutParent, out children))
			{
				// ReSharper disable once AccessToForEachVariableInClosure
				children.ForEach(x =>
				{
					x.AddParent(a_objClass);
					a_objClass.Children.Add(x);
					m_objClassesWithoutParent.Remove(x);
				});
			}
			var parentFound = false;
			// If no parent was found in the tree, the parked subtrees are searched next. In that
			// case the class joins a parked subtree instead of being parked on its own.
			if (a_objClass.ParentNames != null)
			{
				a_objClass.ParentNames.ForEach(x =>
				{
					if (TryGetParent(x, m_objClassesWithoutParent, out parent))
					{
						parent.AddChild(a_objClass);
						a_objClass.AddParent(parent);
						parentFound = true;
					}
				});
			}
			if (parentFound)
				return;

			// A class that still has no linked parent is parked. A root never reaches this branch
			// as parked, because HasParent is false for it.
			if (a_objClass.HasParent())
			{
				m_objClassesWithoutParent.Add(a_objClass);
				return;
			}
		}

		/// <summary>
		/// This is a depth-first search by exact name through the given classes and their children,
		/// returning the first match.
		/// </summary>
		private bool TryGetParent(string a_parentName2Search, List<LDAPObjectClassDesc> a_objClasses2Search4Parent, out LDAPObjectClassDesc a_ref2Parent)
		{
			a_ref2Parent = null;
			var found = false;
			foreach (LDAPObjectClassDesc cls in a_objClasses2Search4Parent)
			{
				if (cls.Name == a_parentName2Search)
				{
					a_ref2Parent = cls;
					found = true;
					break;
				}
				found = TryGetParent(a_parentName2Search, cls.Children, out a_ref2Parent);
				if (found)
					break;
			}
			return found;
		}
		/// <summary>
		/// Only the first declared parent name is compared. Every parked class has at least one
		/// parent name, so that index exists.
		/// </summary>
		private bool TryGetChildren(string a_parentName, List<LDAPObjectClassDesc> a_objClasses2Search4Parent, out List<LDAPObjectClassDesc> a_children)
		{
			a_children = new List<LDAPObjectClassDesc>();
			var children = new List<LDAPObjectClassDesc>();
			a_objClasses2Search4Parent.ForEach(x => { if (x.ParentNames[0] == a_parentName) children.Add(x); });

			a_children.AddRange(children);

			return a_children.Count > 0;
		}

		public List<LDAPObjectClass> GetObjectClassesForUI()
		{
			var objClasses = new List<LDAPObjectClass>();
			m_objClasses.ForEach(objCls => objClasses.Add(ConvertToLDAPObjectClass(objCls)));
			return objClasses;
		}
		/// <summary>
		/// The result is a deep copy into LDAPObjectClass, with the children of every level sorted.
		/// </summary>
		private LDAPObjectClass ConvertToLDAPObjectClass(LDAPObjectClassDesc a_objClass2Convert)
		{
			var converted = new LDAPObjectClass(a_objClass2Convert.Name);
			// ReSharper disable once AccessToModifiedClosure
			a_objClass2Convert.Children.ForEach(objClass2Convert => converted.Children.Add(ConvertToLDAPObjectClass(objClass2Convert)));
			converted.Children.Sort();
			return converted;
		}
		
		/// <summary>
		/// For each requested name, every root is searched. At a matching class its attributes and
		/// its ancestors' attributes are gathered, and the search does not go further down that
		/// branch. The result holds each attribute name once and stays sorted.
		/// </summary>
		public List<string> GetAttributesForUI(List<string> a_objectClasses)
		{
			var attr = new List<string>();
			a_objectClasses.ForEach(cls2Find =>
				// ReSharper disable once AccessToModifiedClosure
				m_objClasses.ForEach(cls => CollectAttributesForUIFromObjClass(cls, cls2Find, attr)));
			return attr;
		}

		/// <summary>
		/// The names of every class reachable from the roots are collected first; classes linked
		/// under several parents are counted once by name. Their attributes are then gathered.
		/// </summary>
		public List<string> GetAttributesForUI()
		{
			var classes = new List<string>();
			m_objClasses.ForEach(a_oc => 
				CollectClassNames(a_oc, classes));
			return GetAttributesForUI(classes);
		}
		private void CollectClassNames(LDAPObjectClassDesc a_objClass, List<string> a_names)
		{
			if (a_names.Contains(a_objClass.Name))
				return;
			a_names.Add(a_objClass.Name);
			a_objClass.Children.ForEach(child => CollectClassNames(child, a_names));
		}
		private void CollectAttributesForUIFromObjClass(LDAPObjectClassDesc a_objClass, string a_objClass2Find, List<string> a_attr)
		{
			if (a_objClass.Name == a_objClass2Find)
			{
				CollectAttributes(a_attr, a_objClass);
				return;
			}
			// ReSharper disable once AccessToModifiedClosure
			a_objClass.Children.ForEach(child => CollectAttributesForUIFromObjClass(child, a_objClass2Find, a_attr));
		}
		/// <summary>
		/// Inherited attributes are added by walking up through Parents after the class's own
		/// attributes have been added.
		/// </summary>
		private void CollectAttributes(List<string> a_attr, LDAPObjectClassDesc a_objClass)
		{
			if ((a_objClass.Attributes == null) || (a_objClass.Attributes.Count == 0))
				return;

			IEnumerable<string> attributes = a_objClass.Attributes.Where(x => !a_attr.Contains(x));
			a_attr.AddRange(attributes);
			a_attr.Sort();

			if ((a_objClass.Parents == null) || (a_objClass.Parents.Count <= 0))
				return;
			
			// ReSharper disable once AccessToModifiedClosure
			a_objClass.Parents.ForEach(prt => CollectAttributes(a_attr, prt));
		}

		/// <summary>
		/// The class with the given name is looked up anywhere in the tree, and its subtree is
		/// returned as a converted copy. Null is returned when the name is empty or not found.
		/// </summary>
		public LDAPObjectClass GetObjectClassParent(string a_objClass)
		{
			if (string.IsNullOrEmpty(a_objClass))
				return null;

			LDAPObjectClassDesc parent;
			if (!TryGetParent(a_objClass, m_objClasses, out parent))
				return null;

			return ConvertToLDAPObjectClass(parent);
		}
	}
}
