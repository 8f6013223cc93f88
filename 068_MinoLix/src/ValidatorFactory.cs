/*
 * Maps a function code to a validator: codes 46, 107, 114, 116, 135, 136 and 172 get a
 * CommodityValidator, and any other code gets null, which callers must check.
 */
using System.Web;
/// <summary>
/// 校验器工厂
/// </summary>
public class ValidatorFactory
{
	/// <summary>
	/// The private constructor means the class is used only through its static factory method.
	/// </summary>
	private ValidatorFactory()
	{
	}
    /// <summary>
    /// 校验工厂的类
    /// </summary>
    /// <param name="funcode"></param>
    /// <returns></returns>
    public static IValidator CreateValidator(int funcode)
    {
        IValidator validator = null;
        switch (funcode)
        {
            case 46:
            case 107:
            case 114:
            case 116:
            case 135:
            case 136:
            case 172:
                validator = new CommodityValidator();
                break;
            default:
                break;
        }
        return validator;
    }
}
