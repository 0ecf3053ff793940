/*
 * Enum of paying-user tiers, from non-paying through large payment.
 */
namespace Together
{
	public enum TGPayingUser
	{
		TGNonPayingUser = 0,
		TGSmallPaymentUser = 1,
		TGMediumPaymentUser = 2,
		TGLargePaymentUser = 3,
	}
}
