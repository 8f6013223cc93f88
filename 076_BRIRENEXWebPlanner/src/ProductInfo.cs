/*
 * Groups compile-time string constants naming the product, its publisher, its web pages and the
 * identity of a design-time assembly, with no state or behavior.
 */
using System;

namespace BRIRENEX.WebPlanner
{
  /// <summary>
  /// Product related informations
  /// </summary>
  public class ProductInfo
  {
    /// <summary>
    /// Registry information
    /// </summary>
    public const string ProductName = "WebPlanner";
    public const string ProductRegistryName = "WebPlanner";
    public const string ProductForumLink = "http://www.vendor.example/";

    /// <summary>
    /// Company information
    /// </summary>
    public const string CompanyName = "Example Components";
    public const string CompanyWebSite = "http://www.vendor.example/";
    public const string ForumLink = "http://www.vendor.example/";

    /// <summary>
    /// Website information
    /// </summary>
    public const string ProductPage = "http://www.vendor.example/site/webplanner.asp";
    public const string SalesPage = "http://www.vendor.example/site/webplanner.asp";
    public const string UpdatesPage = "http://www.vendor.example/site/login.asp";

    /// <summary>
    /// Starts with a comma so it can be appended directly to a full type name to form an
    /// assembly-qualified name. Because these are const, their values are copied into calling
    /// assemblies at compile time, so changing one requires those assemblies to be recompiled.
    /// </summary>
    public const string StrongName = ", WebPlanner2005.Design, Version=2.0.0.19, Culture=neutral, PublicKeyToken=4bc5eb9a373f42a1";
  }
}
