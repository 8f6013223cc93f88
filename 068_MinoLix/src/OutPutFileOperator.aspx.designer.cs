public partial class AlviNo_OtherModule_OutPutFile_OutPutFileOperator
{
}
