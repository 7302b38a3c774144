/*
 * Loads the XML language file picked by PubVal.Language and exposes its text through static
 * fields. GetLanguage reads the file into the shared Getdoc and fills btnOK. GetName then reads
 * any other entry under the items root by relative path, so GetLanguage must run first.
 */
using System;
using System.Xml;
using Model;

namespace UI.Language
{
    public class LanguageXML
    {
        public static XmlDocument Getdoc;
        /// <summary>
        /// Built once when the class is first initialized, so a later change to PubVal.Language
        /// does not change the loaded file's path.
        /// </summary>
        public static string strURL = Environment.CurrentDirectory + "/Language/" + PubVal.Language + ".xml";


        /// <summary>
        /// These start empty, and GetLanguage fills only btnOK.
        /// </summary>
        public static string btnAdd = "";
        public static string btnSave = "";
        public static string btnUpdate = "";
        public static string btnDelete = "";
        public static string btnExit = "";
        public static string btnOK = "";
        //提示
        public static string strPrompt = "";
        public static string DeptNum = "";
        public static string DeptName = "";
        //添加不成功
        public static string strAddFail = "";
        //部门编码不能为空
        public static string DeptCodeNoEmpty = "";
        //部门编码不能重复
        public static string DeptCodeNoRepeat = "";
        //部门名称不能为空
        public static string DeptNameNoEmpty = "";
        //更新失败
        public static string UpdateFail = "";
        //确实要删除吗？
        public static string AffirmDelete = "";
        //下属部门将同时被删除
        public static string SunDeptM = "";
        //部门
        public static string DeptM = "";
        //删除失败
        public static string DeleteFail = "";
        //上岗卡号
        public static string UserCode = "";
        //姓名
        public static string UserName = "";
        public static string Sex = "";
        //家庭住址
        public static string HomeAddress = "";
       




        public static void GetLanguage()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strURL);
            Getdoc = doc;

            //通用
            btnOK = doc.DocumentElement.SelectSingleNode("/items/CR/btnOK").InnerXml;
            
        }

        public static string GetName(string Item)
        {
            // For example, Item "CR/btnOK" selects "/items/CR/btnOK". A path matching no node
            // makes InnerXml throw on the null result.
            return Getdoc.DocumentElement.SelectSingleNode("/items/" + Item ?? "").InnerXml;
        }
    }
}
