using System;
using System.Web;

namespace BRIRENEX.WebPlanner
{
	/// <summary>
	///     The class <c>DetailEditParameters</c> is a utility wrapper that enables
	///     reference to WebPlanner request parameters through a strongly typed
	///     object, rather than string.		
	/// </summary>
	public class DetailEditParameters
	{
		/// <summary>
		/// Prefix for exception messages; the missing parameter's name is appended.
		/// </summary>
		public const		string MISSING_PARAM =
			"Parameter missing from request: ";

		/// <summary>
		///     The parameter will be set up when the detail edit form determines
		///		what mode it needs to display
		/// </summary>
		private		DetailEditTypes		_detailType;
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination what mode it should be in - i.e., view, edit or
		///		create.
		/// </summary>
		private		int					_eventKey;
		/// <summary>
		/// Stays Guid.Empty unless the event key fails to parse as an integer.
		/// </summary>
		private		Guid				_eventKeyAsGuid;
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the element the user is editing in a the day planner.
		/// </summary>
		private		int					_selectionEnd;
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the column the user is editing in a the day planner.
		/// </summary>
		private		int					_selectionPosition;
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the row the user clicked on.
		/// </summary>
		private		int					_selectionStart;

		/// <summary>
		///		Constructs the class - consolidates code that occurs multiple times
		/// </summary>
		public DetailEditParameters()
		{
			// -1 marks a value the request did not carry. For example, EventKey stays -1 in Create
			// mode and the selection values stay -1 in Edit and View.
			this._eventKey = -1;
			this._selectionStart = -1;
			this._selectionEnd = -1;
			this._selectionPosition = -1;
		}

		/// <summary>
		///     Wrapper class for WebPlanner detail form request parameters.
		/// </summary>
		public DetailEditParameters(HttpRequest request) : this()
		{
			//////////////////////////////////////////////////////////////////
			//
			//	=== DetailType
			//
			object type = request[Constants.DETAIL_TYPE];
			// A request without DetailType throws nothing: every value stays -1 and DetailType
			// keeps the enum's default.
			if (type != null)
			{
				// Enum.Parse is case-sensitive and throws ArgumentException for unknown names. A
				// numeric string parses even when undefined and then reaches the default branch
				// below.
				this._detailType = (DetailEditTypes)Enum.Parse(typeof(DetailEditTypes), type.ToString());

				///////////////////////////////////////////////////////////////
				//
				//	Process the button clicked
				//
				switch (this._detailType)
				{
					case DetailEditTypes.Create:
						//----------------------------------------------------
						//
						//		=== CreateSelStart
						//
						object param = request[Constants.SEL_START];
						// Convert.ToInt32 throws FormatException for a non-numeric value. All
						// three selection values are required in Create mode.
						if (param != null)
							this._selectionStart = Convert.ToInt32(param);
						else
							throw new Exception(MISSING_PARAM + Constants.SEL_START);
						//----------------------------------------------------
						//
						//		=== CreateSelEnd
						//
						param = request[Constants.SEL_END];
						if (param != null)
							this._selectionEnd = Convert.ToInt32(param);
						else
						 throw new Exception(MISSING_PARAM + Constants.SEL_END);
						//----------------------------------------------------
						//
						//		=== CreateSelPos
						//
						param = request[Constants.SEL_POS];
						if (param != null)
							this._selectionPosition = Convert.ToInt32(param);
						else
						 throw new Exception(MISSING_PARAM + Constants.SEL_POS);

						break;
					case DetailEditTypes.Edit:
					case DetailEditTypes.View:
						//----------------------------------------------------
						//
						//		=== EventKey
						//
						param = request[Constants.EVENT_KEY];
						// Integer is tried first: "42" sets EventKey to 42 and leaves
						// EventKeyAsGuid empty. A GUID string leaves EventKey at -1. Anything else
						// throws ArgumentException.
						if (param != null)
                        {
                            try
                            {
                                this._eventKey = Convert.ToInt32(param);
                            }
                            catch
                            {
                                try
                                {
                                    this._eventKeyAsGuid = new Guid(param.ToString());
                                }
                                catch
                                {
                                    throw new ArgumentException("The event's key is neither an integer nor a GUID.", "EventKey");
                                }
                            }
                        }
						else
							throw new Exception(MISSING_PARAM + Constants.EVENT_KEY);

						break;
					// Reached by parsed values other than Create, Edit and View, including
					// undefined numeric ones.
					default:
						//----------------------------------------------------
						//
						//		=== ParamNotFound
						//
						throw new Exception(MISSING_PARAM + Constants.DETAIL_TYPE);
				}
			}
		}
		/// <summary>
		///     The parameter will be set up when the detail edit form determines
		///		what mode it needs to display
		/// </summary>
		public DetailEditTypes DetailType
		{
			get	{ return this._detailType; }
		}
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination what mode it should be in - i.e., view, edit or
		///		create.
		/// </summary>
		public int EventKey
		{
			get	{ return this._eventKey; }
		}

		/// <summary>
		/// Guid.Empty unless the event key arrived as a GUID rather than an integer.
		/// </summary>
		public Guid EventKeyAsGuid
		{
			get { return this._eventKeyAsGuid; }
		}

		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the element the user is editing.
		/// </summary>
		public int SelectionEnd
		{
			get	{ return this._selectionEnd; }
		}
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the column the user is editing.
		/// </summary>
		public int SelectionPosition
		{
			get { return this._selectionPosition; }
		}
		/// <summary>
		///     Needed to resolve naming conflicts
		/// </summary>
		public int SelectionRow
		{
			// Returns the same field as SelectionPosition.
			get { return this._selectionPosition; }
		}
		/// <summary>
		///     The parameter will be set up when the WebPlanner makes the
		///		determination of the current timespace reference point - i.e.,
		///		the row the user clicked on.
		/// </summary>
		public int SelectionStart
		{
			get	{ return this._selectionStart; }
		}
	}
}
