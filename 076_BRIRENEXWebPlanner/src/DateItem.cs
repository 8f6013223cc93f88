/*
 * Models a date entry with an optional name and owning controller, plus a typed collection of
 * them. DateItemCollection limits the base collection's add, find, insert and remove calls to
 * DateItem. It keeps each item's Owner matched to its own, and can grow or shrink to a target
 * count. Cloning is deep: a collection clone holds a clone of each item.
 */
using System;
using System.ComponentModel;
using BRIRENEX.WebPlanner.Design;

namespace BRIRENEX.WebPlanner
{
	[TypeConverter(typeof(DateItemConverter)),
	ToolboxItem(false),
	Serializable]
	public class DateItem : ICloneable
	{
		/// <summary>
		/// MinValue marks an unset date, and stays unless a date is passed in.
		/// </summary>
		private DateTime _date = DateTime.MinValue;
		private Controller	_owner = null;
		private string		_name = string.Empty;

		public DateItem()
		{
			_date = DateTime.MinValue;
		}

		public DateItem(DateTime aDate): this()
		{
			_date = aDate;
			_name = string.Empty;
		}

		public DateItem(Controller owner)
		{
			_owner = owner;
			_name = string.Empty;
		}

		public DateTime Date
		{
			get{return _date;}
			set{_date = value;}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Controller Owner
		{
			get{return _owner;}
			set{_owner = value;}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		#region ICloneable Members

		/// <summary>
		/// The copy carries the date and name but no owner.
		/// </summary>
		public object Clone()
		{
			DateItem item = new DateItem(_date); 
			item.Name = _name;
			return item;
		}

		#endregion
	}

	[Serializable]
	public class DateItemCollection : BaseCollection, ICloneable
	{
		public DateItemCollection()
		{}

		public DateItemCollection(object owner): base(owner)
		{}

		protected DateItemCollection(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{}

		protected override string BaseName
		{
			get { return "DateItem"; }
		}

		/// <summary>
		/// A new owner is also pushed to each item already held, cast to Controller, so an owner of
		/// another type fails once items exist. Assigning the current owner again does nothing.
		/// </summary>
		public override object Owner
		{
			get { return base.Owner; }
			set
			{
				if (Owner != value)
				{
					base.Owner = value;
					foreach (DateItem item in this)
						item.Owner = (Controller)value;
				}
			}
		}

		public int Add(DateItem value)
		{
			return base.Add(value);
		}

		/// <summary>
		/// Batch mode stays on for the whole loop and is switched off in finally, even if an Add
		/// throws.
		/// </summary>
		public void AddRange(DateItem[] values)
		{
			BatchUpdate = true;
			try
			{
				foreach (DateItem item in values)
					Add(item);
			}
			finally
			{
				BatchUpdate = false;
			}
		}

		public bool Contains(DateItem value)
		{
			return base.Contains(value);
		}

		public int IndexOf(DateItem value)
		{
			return base.IndexOf(value);
		}

		public void Insert(int index, DateItem value)
		{
			base.Insert(index, value);
		}

		public void Remove(DateItem value)
		{
			base.Remove(value);
		}

		/// <summary>
		/// Adds or removes items at the end until Count equals value. With 2 items and a value of
		/// 5, three new uniquely named items are appended. With 5 items and a value of 2, the last
		/// three are removed.
		/// </summary>
		public void SetCount(int value)
		{
			if (Count != value)
			{
				int itemCount = Count;	
				if (itemCount < value)
					for (int I = 1; I <= value - itemCount; I++)
					{
						DateItem newItem = new DateItem();
						newItem.Name = GetUniqueName();
						Add(newItem);
					}
				else if (itemCount > value)
					for (int I = 1; I <= itemCount - value; I++)
						RemoveAt(Count - 1);
			}
		}

		#region ICloneable Members

		public object Clone()
		{
			DateItemCollection items = new DateItemCollection(); 
			foreach (DateItem I in this)
			{
				items.Add((DateItem)I.Clone());
			}
			return items;
		}

		#endregion
	}
}
