/// <summary>
/// Four rating states; the explicit values pin each member's integer, starting at zero.
/// </summary>
public enum RatingStatus
{
	HasNotRated = 0,
	HasRated = 1,
	HasDeclined = 2,
	RemindLater = 3,
}
