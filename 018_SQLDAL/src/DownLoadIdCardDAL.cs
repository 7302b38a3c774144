/*
 * Reads card rows from MYFAXINGSSUE and stores one timeout value in MJDownCardOutTimeSettb. Most
 * queries return the same columns: CardNO, MJCardType, UserNO, UserName, MJEndDate, TimeTeam,
 * Tempnumber and State. Each method builds its SQL in a StringBuilder, runs it through the
 * instance's SQLHelper and returns the first result table. The card queries differ in which
 * CardState values they accept and in whether they skip rows whose DownLoadState is 1. They also
 * differ in how MJCardType and TimeTeam become display text, and in whether a card-number prefix
 * narrows the result. GetDownLoadCardOutTime and DownLoadCardOuttime read and write the timeout
 * table.
 */
using System;
using System.Text;
using System.Data.OleDb;

using Model;
using System.Data;
using System.Data.SqlClient;
using SQLDAL.db;
namespace SQLDAL
{
   public class DownLoadIdCardDAL
    {
        /// <summary>
        /// Each instance creates its own SQLHelper, and every query in this class runs through it.
        /// </summary>
        private SQLDAL.db.SQLHelper dbsql = new SQLDAL.db.SQLHelper();

        //下载卡号流程综合表信息
        public DataTable DownLoadIDCard()
        {
            StringBuilder sb = new StringBuilder();
            // MJCardType codes 1, 2 and 3 become fixed Chinese labels, and any other code passes
            // through as stored. This query takes UserName from MYCAOZUOYUAN, while the other
            // queries take it from MYJIBENZILIAO.
            sb.Append("select m.CardNO as 'CardNO',case  m.MJCardType when 1 then '管理卡' when 2 then '用户卡' when 3 then '临时卡' else m.MJCardType end as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',m.TimeTeam as 'TimeTeam',m.Tempnumber as 'Tempnumber', ");
            // Only CardState 0 gets the first label. States 2 and 5, which the filter also admits,
            // both get the second label.
            sb.Append("case m.CardState when 0 then '正常使用' else '退卡' end as 'State'");
            sb.Append("from dbo.MYFAXINGSSUE m ");
            sb.Append("left join dbo.MYCAOZUOYUAN c on m.UserNO=c.UserNO ");
            // The explicit null test is needed because in SQL a null DownLoadState makes "!= 1"
            // unknown, which would drop rows never marked. Only rows marked 1 are skipped, and LEN
            // keeps only eight-character card numbers.
            sb.Append("where m.CardState in (0,2,5) and LEN(m.CardNO)=8 and ( m.DownLoadState  is   null  or m.DownLoadState !=1)");
            return dbsql.GetDataSet(sb.ToString()).Tables[0];
        }

         //下载卡号流程综合表信息
        public DataTable DownLoadIDCardLang(string strlang)
        {

            StringBuilder sb = new StringBuilder();
            // The comparison is exact and case-sensitive, so any other value, including null,
            // takes the English branch.
            if (strlang == "Chinese")
            {
                // The card type text comes from M_CardType matched by code: carCname here,
                // carEname in the English branch. A code with no M_CardType row yields null.
                sb.Append("select m.CardNO as 'CardNO',t.carCname  as 'MJCardType',  ");
                sb.Append("m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',p.GroupName as 'TimeTeam', ");
                // This CASE has no ELSE, but the WHERE admits only states 0 and 5, so State is
                // never null here.
                sb.Append("m.Tempnumber as 'Tempnumber', case when m.CardState = 0  then '正常使用'    when m.CardState = 5  then '退卡' end as 'State'   ");
                // The inner join drops cards whose TimeTeam matches no GroupID. A card also
                // appears once for each distinct GroupName that shares its GroupID.
                sb.Append("from dbo.MYFAXINGSSUE m left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO left join dbo.M_CardType t on m.MJCardType= t.carid join (Select distinct(GroupName),GroupID from  M_TimeGroup) p on m.TimeTeam=p.GroupID   ");
                // Unlike DownLoadIDCard, only states 0 and 5 qualify, and MJTCard must also be 0.
                sb.Append("where m.CardState in (0,5) and LEN(m.CardNO)=8 and ( m.DownLoadState  is   null  or m.DownLoadState !=1)  and m.MJTCard=0 ");
            }
            else
            {
                sb.Append("select m.CardNO as 'CardNO',t.carEname as 'MJCardType',");
                sb.Append("m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',p.GroupName 'TimeTeam',  ");

                sb.Append(" m.Tempnumber as 'Tempnumber', case when m.CardState = 0 then 'regular service' when m.CardState = 5  then  'Exit Card' ");
                sb.Append(" end as 'State'  ");
                sb.Append(" from dbo.MYFAXINGSSUE m left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO left join dbo.M_CardType t on m.MJCardType= t.carid  join (Select distinct(GroupName),GroupID from  M_TimeGroup) p on m.TimeTeam=p.GroupID ");
                sb.Append(" where m.CardState in (0,5) and LEN(m.CardNO)=8 and ( m.DownLoadState  is   null  or m.DownLoadState !=1)  and m.MJTCard=0 ");
            }
            return dbsql.GetDataSet(sb.ToString()).Tables[0];    
        }

        //下载卡号流程综合表信息
        public DataTable DownLoadIDCardLoad(string cardno)
        {
            DataTable dt = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("select m.CardNO as 'CardNO',case  m.MJCardType when 1 then '管理卡' when 2 then '用户卡' when 3 then '临时卡' else m.MJCardType end as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate'  ");
            sb.Append(",p.GroupName as 'TimeTeam',m.Tempnumber as 'Tempnumber', ");
            sb.Append("case m.CardState when 0 then '正常使用' else '退卡' end as 'State' ");
            // TimeTeam is shown as the group name, so the inner-join rules of DownLoadIDCardLang
            // apply: cards with no matching group are left out.
            sb.Append("from dbo.MYFAXINGSSUE m join (Select distinct(GroupName),GroupID from  M_TimeGroup) p on m.TimeTeam=p.GroupID ");
            sb.Append("left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO ");
            sb.Append("where m.CardState in (0,2,5) and LEN(m.CardNO)=8 and ( m.DownLoadState  is   null  or m.DownLoadState !=1)  ");
            // An empty string returns every pending card. Any other value, including null, adds
            // the prefix filter and the parameterised call.
            if (cardno != "")
            {
                // This is a prefix match: "1234" matches "12345678" but not "01234567", and any %
                // or _ in cardno acts as a LIKE wildcard.
                sb.Append("and  m.CardNO like @cardno + '%'");
                SqlParameter[] parameters =
                {
                    new SqlParameter("@cardno",SqlDbType.VarChar,50)
                };
                // A null cardno reaches this branch and is sent as DBNull.
                parameters[0].Value = (object)cardno ?? DBNull.Value;
                dt = dbsql.Query(sb.ToString(), parameters).Tables[0];
            }
            else
            {
                dt = dbsql.GetTable(sb.ToString());
            }
            return dt;
          

        }

        /// <summary>
        /// Like DownLoadIDCard, but with no DownLoadState test, so already-marked cards are
        /// included. CardState 2 is left out.
        /// </summary>
        public DataTable DownLoadIDCardNew()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select m.CardNO as 'CardNO',case  m.MJCardType when 1 then '管理卡' when 2 then '用户卡' when 3 then '临时卡' else m.MJCardType end as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',m.TimeTeam as 'TimeTeam',m.Tempnumber as 'Tempnumber', ");
            sb.Append("case m.CardState when 0 then '正常使用' else '退卡' end as 'State'");
            sb.Append("from dbo.MYFAXINGSSUE m ");
            sb.Append("left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO ");
            sb.Append("where m.CardState in (0,5) and LEN(m.CardNO)=8 ");
            return dbsql.GetDataSet(sb.ToString()).Tables[0];  

        }

        /// <summary>
        /// Combines the language-dependent labels with the optional card-number prefix. TimeTeam
        /// stays the raw stored value, and DownLoadState is not checked.
        /// </summary>
        public DataTable DownLoadIDCard( string cardno,string strlang)
        {

            DataTable dt = null;
            StringBuilder sb = new StringBuilder();
            if (strlang == "Chinese")
            {
                sb.Append("select m.CardNO as 'CardNO',t.carCname as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',m.TimeTeam as 'TimeTeam',m.Tempnumber as 'Tempnumber', ");
                sb.Append("case m.CardState when 0 then '正常使用' else '退卡' end as 'State'");
                sb.Append("from dbo.MYFAXINGSSUE m ");
                sb.Append("left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO   left join dbo.M_CardType t on m.MJCardType= t.carid ");
                sb.Append("where m.CardState in (0,5) and LEN(m.CardNO)=8  ");
            }
            else
            {
                sb.Append("select m.CardNO as 'CardNO',t.carEname as 'MJCardType',m.UserNO as 'UserNO',c.UserName as'UserName', m.MJEndDate as 'MJEndDate',m.TimeTeam as 'TimeTeam',m.Tempnumber as 'Tempnumber', ");
                sb.Append("case m.CardState when 0 then 'regular service' else 'The card back' end as 'State'");
                sb.Append("from dbo.MYFAXINGSSUE m ");
                sb.Append("left join dbo.MYJIBENZILIAO c on m.UserNO=c.UserNO   left join dbo.M_CardType t on m.MJCardType= t.carid ");
                sb.Append("where m.CardState in (0,5) and LEN(m.CardNO)=8  ");
            }
            // Uses the same split as DownLoadIDCardLoad: an empty string lists everything, and any
            // other value adds a prefix LIKE on CardNO.
            if (cardno != "")
            {
                sb.Append("and  m.CardNO like @cardno + '%'");
                SqlParameter[] parameters =
                {
                    new SqlParameter("@cardno",SqlDbType.VarChar,50)
                };
                parameters[0].Value = (object)cardno ?? DBNull.Value;
                dt = dbsql.Query(sb.ToString(), parameters).Tables[0];
            }
            else
            {
                dt = dbsql.GetTable(sb.ToString());
            }
            return dt;
        }

        //下载卡号流程综合表信息
        public DataTable ReturnIDCardTb()
        {
            StringBuilder sb = new StringBuilder();
            // Returns only CardNO for every eight-character card in state 0 or 5, whatever its
            // DownLoadState.
            sb.Append(" select CardNO  from ");
            sb.Append(" dbo.MYFAXINGSSUE  where CardState in (0,5) and ");
            sb.Append(" LEN(CardNO)=8"); 
            return dbsql.GetDataSet(sb.ToString()).Tables[0];
        }
          //下载卡号流程综合表信息
        public DataTable DownLoadIDCardID()
        {
            DataTable dt = null;
            StringBuilder sb = new StringBuilder();
            sb.Append("select   m.CardNO as 'CardNO' ");
            sb.Append("from dbo.MYFAXINGSSUE m ");
            // Uses the same filter as DownLoadIDCardLoad but without the time-group join, so cards
            // with no matching group are still listed.
            sb.Append("where m.CardState in (0,2,5) and LEN(m.CardNO)=8 and ( m.DownLoadState  is   null  or m.DownLoadState !=1)  ");
            dt = dbsql.GetTable(sb.ToString());
            return dt;
        }

        public string  GetDownLoadCardOutTime()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("  select outtime from MJDownCardOutTimeSettb ");
            DataTable dt= dbsql.GetDataSet(sb.ToString()).Tables[0];
            // Reads the first row's first column, and an empty table gives "0". A null outtime
            // gives an empty string, since DBNull converts to "".
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return "0";
            }
        
        }
        public void DownLoadCardOuttime(int outime)
        {
            StringBuilder sb = new StringBuilder();
            // There is no WHERE clause, so every row gets the value. If the table has no rows,
            // nothing is stored and GetDownLoadCardOutTime keeps returning "0".
            sb.Append("  update MJDownCardOutTimeSettb set  outtime ='"+outime.ToString()+"'  ");
            dbsql.ExecuteSql(sb.ToString());

        }


       
    }
}
