
/// <summary>
/// Creates, by reflection, the button creator type named "EMFunBtnCreator_" plus the function id
/// from the executing assembly; baseclass is null when no type has exactly that full name.
/// </summary>
public class EMCreateFunBtnFactory
{
    private EMCreateBtnBaseClass _baseclass;

    public EMCreateBtnBaseClass baseclass
    {
        get { return _baseclass; }
    }

    public EMCreateFunBtnFactory(int funId)
    {
        System.Reflection.Assembly exeAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        _baseclass = (EMCreateBtnBaseClass)exeAssembly.CreateInstance("EMFunBtnCreator_" + funId);
    }

}
