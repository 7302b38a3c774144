/*
 * Pass-through over DevcControllerParamSetDAL for time groups. It reads a group's device table,
 * saves all time-group rows, counts and deletes by group id, inserts a model, counts names, and
 * looks up a door category. Results come back unchanged, so the bool and int values carry whatever
 * meaning the DAL gives them.
 */
using System;
using System.Linq;
using Model;
using System.Data;

using SQLDAL;

namespace BLL
{
    public class DevcControllerParamSetBLL
    {
        private SQLDAL.DevcControllerParamSetDAL DAL = new DevcControllerParamSetDAL();

        /// <summary>
        /// 获取设备时间组表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(int groupid)
        {
            return DAL.GetDataTable(groupid);
        }
        /// <summary>
        /// 保存所有时间组设备
        /// </summary>
        /// <returns></returns>
        public bool NewTimeTeamSetUpdate(DataTable dtData)
        {

            return DAL.NewTimeTeamSetUpdate(dtData);
        }
        /// <summary>
        /// 时间组统计
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public int Count(int groupid)
        {
            return DAL.Count(groupid);
        }

        /// <summary>
        /// Deletes a group's rows by id; the int is the DAL's result.
        /// </summary>
        public int DeleteData(int groupid)
        {
            return DAL.DeleteData(groupid);
        }
        /// <summary>
        /// Returns the DAL's success flag for inserting one time-group model.
        /// </summary>
        public bool InserData(DevcControllerParamSetModel model)
        {
            return DAL.InserData(model);
        }
        /// <summary>
        /// 判断时间组名称是否存在
        /// </summary>
        /// <param name="groupname"></param>
        /// <returns></returns>
        public int GroupNameCount(string groupname)
        {
            return DAL.GroupNameCount(groupname);
        }


        /// <summary>
        /// Argument order is DoorNumber then jihao, the same order the DAL receives them.
        /// </summary>
        public string GetDoorLeiBie(int DoorNumber, int jihao)
        {
            return DAL.GetDoorLeiBie(DoorNumber, jihao);
        }
    }
}
