/*
 * Wraps MJFXssueDAL calls for machine-number lookup, card updates and download state. The dal
 * field is static, so every MJFXssueBLL instance uses one shared DAL object, created when the
 * class is initialised.
 */
using SQLDAL;
using Model;

namespace BLL
{
    public class MJFXssueBLL
    {
        private static MJFXssueDAL dal = new MJFXssueDAL();

        public string ReturnMJjihao(string id)
        {
            return dal.ReturnMJjihao(id);
        }

        public void UpdateExiCard(string CardNo)
        {
          dal.UpdateExiCard(CardNo);
        }

        public int InsertBackCardNumber(string BackCardnumber,string CardNo)
        {
            return dal.InsertBackCardNumber(BackCardnumber,CardNo);
        }

        public int DownLoadState(string CardNo, int state)
        {
            return dal.DownLoadState(CardNo, state);
        }
    }
}
