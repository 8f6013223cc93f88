namespace EM.Option.FunctionModuleManage
{
    public partial class AlviNo_OtherModule_ConfigFunctionModuleAttribute_ConfigFunctionModuleAttributeOperator
    {
    }
}
