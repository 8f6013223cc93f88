/// <summary>
/// Starts at 1, so NoneWordCompare is 1, WordCompare 2; zero matches neither.
/// </summary>
public enum EMWordCompareTypeEnum
{
	NoneWordCompare = 1,
	WordCompare,
	// what EMHandCream reports
	standard
}
