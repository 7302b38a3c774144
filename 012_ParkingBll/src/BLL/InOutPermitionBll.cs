/*
 * Passes each where string or list of InOutPermition models to the same-named InOutPermitionDAL
 * method and returns its result untouched. There are no checks and no exception handling here.
 */
using ParkingData;
using ParkingModel;
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL
{
   public class InOutPermitionBll
    {

        private InOutPermitionDAL dal = new InOutPermitionDAL();
        /// <summary>
        /// The where text reaches the data layer exactly as given, so empty or null input is
        /// handled there, not here.
        /// </summary>
        public DataTable Query(string where)
        {
            return dal.Query(where);
        }



        public List<InOutPermition> GetModel(string where)
        {
            return dal.GetModel(where);
        }

        public System.Int32 AddModel(List<InOutPermition> lst)
        {
            return dal.AddModel(lst);
        }



        public System.Int32 UpdateModel(List<InOutPermition> lst)
        {
            return dal.UpdateModel(lst);
        }


        public System.Int32 DeleteModel(List<InOutPermition> lst)
        {
            return dal.DeleteModel(lst);
        }

        public System.Int32 Delete(string where)
        {
            return dal.Delete(where);
        }


    }
}
