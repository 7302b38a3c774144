/*
 * Returns the file date from a per-instance CRDAL without further processing.
 */
using System;
using SQLDAL;
namespace BLL
{
    public class CRBLL
    {
        private SQLDAL.CRDAL dal = new global::SQLDAL.CRDAL();

        public DateTime GetFileDate()
        {
            return dal.GetFileDate();
        }
    }
}
