/*
 * Returns the DAL's IP address string for the integer jihao, unchanged.
 */
using SQLDAL;
namespace BLL
{
	/// <summary>
	/// ReturnIpAdress 的摘要说明。
	/// </summary>
	public class ReturnIpAdress
	{
		private SQLDAL.DevcNumberSetDAL Dal = new SQLDAL.DevcNumberSetDAL();

		public string GetIpAdress(int jihao)
		{
			return Dal.GetIpAdress(jihao);
		}
	}
}
