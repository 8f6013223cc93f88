/// <summary>
/// Starts at 1, so NoneWordCompare is 1, WordCompare 2; zero matches neither.
/// </summary>
public enum EMWordCompareTypeEnum
{
	NoneWordCompare = 1,
	WordCompare,
	// what EMHandCream reports
	standard,
	/// <summary>
	/// The site's compare interface: 1, as the server's GetWordCompareType tells it (0 none, 1 the site's, 2 the employee's own).
	/// </summary>
	WebCompare = 1
}
