/// <summary>
/// The Kendo grid column builder as the data-maintenance pages hold it (KendoGridHelper).
/// </summary>
public interface IKendoGridHelper
{
    string GetKendoGridColumnNamesByArray();
}
