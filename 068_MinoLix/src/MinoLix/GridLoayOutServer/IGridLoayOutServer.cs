/*
 * Declares a RemObjects SDK remote service, through IROService, for saving and loading grid
 * layouts per user. Layouts are keyed either by a string layout name or by an integer function id,
 * and each key comes in three variants: Dev, EM and Ext. A separate Cite pair is keyed by user and
 * gnid. Save methods take the layout as a string, and Get methods hand it back through out
 * dataXml. Every method returns bool together with an out errMsg.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace MinoLix.GridLoayOutServer { 
  /// <summary>
  /// Interface declaration for IGridLoayOutServer.
  /// Implemented by <link GridLoayOutServer>GridLoayOutServer</link>
  /// </summary> 
  public interface IGridLoayOutServer : IROService {

    /// <summary>
    /// Each Save method has a Get counterpart with the same key parameters, so a change to the keys
    /// of one signature should be matched in its pair.
    /// </summary>
    bool SaveDevGridLayout( string gridLayoutName,
							string userId,
							string GridLayout,

							out string errMsg);
    bool SaveEMGridLayout( string gridLayoutName,
						   string userId,
						   string GridLayout,

						   out string errMsg);
    bool SaveExtGridLayout( string gridLayoutName,
							string userId,
							string GridLayout,

							out string errMsg);
    bool SaveFunIdDevGridLayout( int funId,
								 string userId,
								 string GridLayout,

								 out string errMsg);
    bool SaveFunIdEMGridLayout( int funId,
								string userId,
								string GridLayout,

								out string errMsg);
    bool SaveFunIdExtGridLayout( int funId,
								 string userId,
								 string GridLayout,

								 out string errMsg);
    bool GetDevGridLayout( string gridLayoutName,
						   string userId,

						   out string dataXml,
						   out string errMsg);
    bool GetEMGridLayout( string gridLayoutName,
						  string userId,

						  out string dataXml,
						  out string errMsg);
    bool GetExtGridLayout( string gridLayoutName,
						   string userId,

						   out string dataXml,
						   out string errMsg);
    bool GetFunIdDevGridLayout( int funId,
								string userId,

								out string dataXml,
								out string errMsg);
    bool GetFunIdEMGridLayout( int funId,
							   string userId,

							   out string dataXml,
							   out string errMsg);
    bool GetFunIdExtGridLayout( int funId,
								string userId,

								out string dataXml,
								out string errMsg);
    /// <summary>
    /// The Cite pair takes userId before the integer gnid, unlike the other methods, which lead
    /// with the layout key; callers passing arguments by position must keep this order.
    /// </summary>
    bool GetCiteGridLayout( string userId,
							int gnid,

							out string dataXml,
							out string errMsg);
    bool SaveCiteGridLayout( string userId,
							 int gnid,
							 string GridLayout,

							 out string errMsg);
  }
}
#endregion
