/*
 * Six license states; About is 0, so an unset LicenseMode reads as About.
 */
namespace TalveTor.ViaView.Forms
{
	public enum LicenseMode
	{
		About,
		TrialExpired,
		FileNotFound,
		FileInvalid,
		WrongProductID,
		Error
	}
}
