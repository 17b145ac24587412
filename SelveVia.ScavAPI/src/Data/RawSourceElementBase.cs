/*
 * Stores a metadata item's term, group, namespace and read-only flag as named entries in one keyed
 * collection, and any further properties in a second collection exposed as Properties. Each basic
 * setter goes through SetBasicProperty, which overwrites an existing key or adds a missing one.
 */
using System;
using SelveVia.ScavAPI.Collections;

namespace SelveVia.ScavAPI.Data
{
	/// <summary>
	/// A metadata item: a RawValue with its term, group, namespace and read-only flag
	/// (the basic properties) and the custom properties the tag tables give it.
	/// </summary>
	public class RawSourceElementBase : RawValue, IDisposable
	{
		protected SonicStringKeyCollection m_slBasicProperties = new SonicStringKeyCollection();
		protected SonicStringKeyCollection m_slCustomProperties = new SonicStringKeyCollection();

		protected RawSourceElementBase()
			: base()
		{
		}

		public SonicStringKeyCollection Properties
		{
			get { return m_slCustomProperties; }
		}

		public bool DoesHaveCustomProperties
		{
			get { return m_slCustomProperties.Count > 0; }
		}

		public bool IsReadOnly
		{
			// A missing or non-bool entry reads as false, so an item is writable until IsReadOnly
			// is set to true.
			get { return m_slBasicProperties[Property.IsReadOnly] is bool && (bool)m_slBasicProperties[Property.IsReadOnly]; }
			set { SetBasicProperty(Property.IsReadOnly, value); }
		}

		public string Term
		{
			get { return (string)m_slBasicProperties[Property.Term]; }
			set { SetBasicProperty(Property.Term, value); }
		}

		public string MetadataGroup
		{
			get { return (string)m_slBasicProperties[Property.MetadataGroup]; }
			set { SetBasicProperty(Property.MetadataGroup, value); }
		}

		public string MetadataNamespace
		{
			get { return (string)m_slBasicProperties[Property.MetadataNamespace]; }
			set { SetBasicProperty(Property.MetadataNamespace, value); }
		}

		private void SetBasicProperty(string sName, object objValue)
		{
			if (m_slBasicProperties.IsExists(sName))
				m_slBasicProperties[sName] = objValue;
			else
				m_slBasicProperties.Add(sName, objValue);
		}

		public void Dispose()
		{
			// Only the held value is dropped; both property collections keep their entries.
			m_objValue = null;
		}
	}
}
