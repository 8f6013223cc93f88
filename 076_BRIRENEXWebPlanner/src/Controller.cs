using System;
using System.ComponentModel;
using System.Web.UI;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	/// Base of the non-visual controllers: each one drives a <see cref="WebPlanner"/> in one planner type
	/// (its <see cref="PlannerTypeName"/>) and moves its dates with <see cref="Next"/> and <see cref="Prev"/>.
	/// </summary>
	public abstract class Controller : Control, ISupportInitialize
	{
		private WebPlanner _planner;
		private bool _disconnecting;

		/// <summary>True between BeginInit and EndInit: UpdatePlanner then does nothing.</summary>
		protected bool Initializing;

		/// <summary>True while the planner is being changed from here.</summary>
		protected bool IsUpdating;

		public abstract DateTime Date { get; set; }

		public abstract string PlannerTypeName { get; }

		public abstract void Next();

		public abstract void Prev();

		protected abstract void UpdatePlanner(bool refreshPlanner);

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Disconnecting
		{
			get { return _disconnecting; }
			set { _disconnecting = value; }
		}

		/// <summary>The planner this controller drives; setting it pushes the controller's settings to it.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WebPlanner Planner
		{
			get { return _planner; }
			set
			{
				if (_planner == value) return;
				_planner = value;
				if (_planner != null && _planner.Controller != this)
					_planner.Controller = (IController)this;
				UpdatePlanner(true);
			}
		}

		/// <summary>Prefix of the session keys the controllers keep their settings under.</summary>
		protected string ViewStateID
		{
			get { return UniqueID + "_"; }
		}

		public void BeginInit()
		{
			Initializing = true;
		}

		public void EndInit()
		{
			Initializing = false;
			UpdatePlanner(true);
		}
	}
}
