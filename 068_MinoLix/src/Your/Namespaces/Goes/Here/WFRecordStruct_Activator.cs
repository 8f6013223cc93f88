/*
 * Lets the RemObjects SDK create empty WFRecordStruct instances through CreateInstance.
 */
namespace Your.Namespaces.Goes.Here {
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    
    
    [RemObjects.SDK.ActivatorAttribute()]
    public class WFRecordStruct_Activator : RemObjects.SDK.TypeActivator {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WFRecordStruct_Activator() {
        }
        
        /// <summary>
        /// Each call returns a new WFRecordStruct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object CreateInstance() {
            return new WFRecordStruct();
        }
    }
}
