/*
 * Attribute that can be placed only on properties, carrying one string, ScriptParameters, which
 * its constructor sets and which stays changeable afterwards.
 */
using System;

namespace BRIRENEX.WebPlanner
{
 
  [AttributeUsageAttribute(AttributeTargets.Property)]
  public class ScriptEventParam: Attribute {

    private string _ScriptParameters = string.Empty;

    public ScriptEventParam(string Params) {
       ScriptParameters = Params;
     }//constructor

    public string ScriptParameters {
      get {
        return _ScriptParameters;
       }//get
      set {
        _ScriptParameters = value;
       }//set
     }//ScriptParameters

   }//class
} // namespace
