/*
 * Lets the RemObjects SDK create empty FSRecordStruct instances, as named in that class's
 * Remotable attribute.
 */
namespace Your.Namespaces.Goes.Here {
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    
    
    [RemObjects.SDK.ActivatorAttribute()]
    public class FSRecordStruct_Activator : RemObjects.SDK.TypeActivator {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FSRecordStruct_Activator() {
        }
        
        /// <summary>
        /// Each call returns a new record with default values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object CreateInstance() {
            return new FSRecordStruct();
        }
    }
}
