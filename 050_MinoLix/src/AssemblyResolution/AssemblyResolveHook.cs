/*
 * Subscribes a handler to the current application domain's assembly-resolve event once, and cuts
 * full assembly names to the text before the first comma.
 */
using System;
namespace AssemblyResolution {
	internal partial class AssemblyResolveHook {
internal static void RegisterResolver() {
if (!registered) {
// Set before subscribing, so later calls add no second handler.
registered=true;
System.AppDomain domain=System.AppDomain.CurrentDomain;
domain.AssemblyResolve+=new System.ResolveEventHandler(e4bbr7ugnf);
}} private static string GetShortName(string o){
string s=o.Trim();
// " Foo, Version=1.0" gives "Foo"; with no comma the trimmed string is returned whole.
int i=s.IndexOf(',');
if (i>=0) {s=s.Substring(0,i);
}return s;
} private static System.Collections.Hashtable loadedAssemblies=new System.Collections.Hashtable (); private static bool registered=false;
}}
