/*
 * Holds a search mode, a cite mode and a show-search flag, and derives a fixed pixel height for a
 * grid from them. SetGridHeight must run before GetGridHeight returns anything other than 0 or a
 * value set directly. CM is stored but is not read by SetGridHeight.
 */
using System;

public class CiteDataGridHeightOp
{
    public enum CiteModel { SingleCite, MultiCite };
    public enum SearchModel { SingleSearch, MultiSearch };

    private Boolean isShowSearch;

    public Boolean IsShowSearch
    {
        get { return isShowSearch; }
        set { isShowSearch = value; }
    }
    private CiteModel _cm;

    public CiteModel CM
    {
        get { return _cm; }
        set { _cm = value; }
    }
    private SearchModel _sm;

    public SearchModel SM
    {
        get { return _sm; }
        set { _sm = value; }
    }
    private int _gridheight;

    public int GridHeight
    {
        get { return _gridheight; }
        set { _gridheight = value; }
    }
    private int _multiSearchPanelHeight;

    public int MultiSearchPanelHeight
    {
        get { return _multiSearchPanelHeight; }
        set { _multiSearchPanelHeight = value; }
    }


    public CiteDataGridHeightOp() { }

    public CiteDataGridHeightOp(SearchModel sm, CiteModel cm, Boolean isSSP)
    {
        this._cm = cm;
        this._sm = sm;
        this.isShowSearch = isSSP;
    }

    /// <summary>
    /// according to the model value to calculation grid height
    /// </summary>
    public void SetGridHeight()
    {
        if(this.IsShowSearch)
        {
            if (this.SM == SearchModel.MultiSearch)
            {
                // Example: with MultiSearchPanelHeight = 60, the height is 459 - 60 - 20 = 379,
                // which equals the single-search height.
                GridHeight = 459 - MultiSearchPanelHeight - 20; //-20 it is page control error
            }
            else
            {
                GridHeight = 379;
            }
        }
        else
        {
            // When the search panel is hidden, both search modes give 409.
            if (this.SM == SearchModel.MultiSearch)
            {
                GridHeight = 409;
            }
            else
            {
                GridHeight = 409;
            }
        }
    }

    /// <summary>
    /// returns the calculated grid height
    /// </summary>
    public int GetGridHeight()
    {
        // Returns the stored value; nothing is recomputed here.
        return GridHeight;
    }
}
