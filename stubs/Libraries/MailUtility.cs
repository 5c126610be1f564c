// Stand-in for the MAPI mail library: no mail client is started. Each mail is written, with its
// text and attachment, to the outbox folder (Outbox.Folder).
namespace SendInMAPI
{
	public class MailUtility
	{
		public void sendMail(string body, string subject, string address) => Outbox.Write("mail", address + "\n" + subject, body, null);

		public void sendMailImage(string body, string subject, string address, string imagePath) =>
			Outbox.Write("mail", address + "\n" + subject, body, imagePath);
	}
}
