/*
 * Generic view model wrapping one entity. Subclasses supply a title, the Id mirrors the entity's
 * Id, and the view model is marked top-most when created.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public abstract class ViewModelBase<T> : ViewModelBase, IId
		where T : INotifyPropertyChanged, IObjectBase
	{
		private T m_entity;
		private bool m_topMost;

		public abstract string Title { get; }

		protected ViewModelBase(T entity)
		{
			// Setting Entity here may call the virtual OnEntityChanged before a subclass
			// constructor body has run.
			Entity = entity;
			TopMost = true;
		}

		[DataMember]
		public T Entity
		{
			get { return m_entity; }
			set
			{
				if(SetValue(ref m_entity, value, "Entity"))
					OnEntityChanged();
			}
		}

		public Guid Id
		{
			get
			{
				var entity = Entity;
				// With no entity, the Id is Guid.Empty.
				return entity == null ? Guid.Empty : entity.Id;
			}
		}

		[DataMember]
		public bool TopMost
		{
			get { return m_topMost; }
			set { m_topMost = value; }
		}

		protected virtual void OnEntityChanged()
		{ }
	}
}
