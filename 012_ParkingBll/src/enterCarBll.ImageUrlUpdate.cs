/*
 * Pushes pending image-URL changes for entry, exit and abnormal-exit records to a remote HTTP API
 * and writes the outcome of each back to the local database. SendUpdateImageUrl runs three passes
 * in a fixed order over one ImageUrlDal. Each pass reads its pending rows, posts one JSON body per
 * row to its own endpoint, and writes flag 1 when the reply has resultcode 1, or flag 2 otherwise.
 * The calling thread sleeps a configured interval after every post, so the method blocks until all
 * three passes finish.
 */
using System;
using System.Data;
using ParkingData;
using ParkingModel;
using Newtonsoft.Json;
using ParkingSqlHelper;
using System.Security.Cryptography;
using System.Threading;
using VerifySignTool;
using Newtonsoft.Json.Linq;

namespace ParkingBll
{
    public partial class enterCarBll
    {

        /// <summary>
        /// 发送要修改到盘古的URL
        /// </summary>
        /// <returns></returns>
        public void SendUpdateImageUrl()
        {
            // A failed post or unreadable reply marks only that row as failed and the pass goes on;
            // any other exception ends the whole run and later rows keep their flag until the next call.
            try
            {
                //获取要修改的入场URL
                ImageUrlDal imageUrldal = new ImageUrlDal();
             
               
                // A null or empty table skips the entry pass and goes straight to the exit rows.
                DataTable dtEnter= imageUrldal.GetEnterImageUrl();
                if (dtEnter!=null&&dtEnter.Rows.Count>0)
                {
                    for (int i = 0; i < dtEnter.Rows.Count; i++)
                    {
                        // A DBNull cell becomes an empty string here rather than throwing. A
                        // missing column throws, is caught by the outer catch and ends the run.
                        string imgUrl = dtEnter.Rows[i]["imgUrl"].ToString();
                        string orderNo = dtEnter.Rows[i]["orderNo"].ToString();
                        string carNo = dtEnter.Rows[i]["carNo"].ToString();
                        // The same five-field body is built for every row in all three passes;
                        // only the endpoint name differs.
                        dynamic t = new System.Dynamic.ExpandoObject();
                        t.version = Parkpubvarable.InterfaceVersion;
                        t.key = Parkpubvarable.parkKey;
                        t.carNo = carNo;
                        t.orderNo = orderNo;
                        t.imgUrl = imgUrl;

                        relustModel model = null;
                        try
                        {
                            string resultEmin = ParkingSqlHelper.HttpApi.HttpPost("EnterCarImg", JsonConvert.SerializeObject(t));
                            // If the reply does not parse into relustModel, or parses to null, the
                            // row is flagged as failed below.
                            model = JsonConvert.DeserializeObject<relustModel>(resultEmin);
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("发送更改图片URL失败", LogLevel.FATAL, ex);
                        }
                        // Only resultcode 1 counts as success. Any other code, a null model or an
                        // exception caught just above all lead to flag 2.
                        if (model != null && model.resultcode == 1)
                        {
                            //修改链接已发送
                            imageUrldal.UpdateEnterImageUrlFlag(orderNo,1);
                        }
                        else
                        {
                            imageUrldal.UpdateEnterImageUrlFlag(orderNo,2);//本地服务器发送失败
                        }
                        // The pause follows every row, the last one included: 10 rows at a 500 ms
                        // interval hold this thread for at least 5 seconds before the exit pass
                        // starts.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);

                    }

                }
                //获取要修改的出场URL
                DataTable dtOut= imageUrldal.GetOutImageUrl();
                // This pass starts only after the entry pass has gone through all its rows. An
                // exception escaping the entry pass skips this pass and the abnormal-exit pass.
                if (dtOut != null && dtOut.Rows.Count > 0)
                {
                    for (int i = 0; i < dtOut.Rows.Count; i++)
                    {
                        string imgUrl = dtOut.Rows[i]["imgUrl"].ToString();
                        string orderNo = dtOut.Rows[i]["orderNo"].ToString();
                        string carNo = dtOut.Rows[i]["carNo"].ToString();
                        dynamic t = new System.Dynamic.ExpandoObject();
                        t.version = Parkpubvarable.InterfaceVersion;
                        t.key = Parkpubvarable.parkKey;
                        t.carNo = carNo;
                        t.orderNo = orderNo;
                        t.imgUrl = imgUrl;
                      
                        relustModel model = null;
                        try
                        {
                            // The body has the same shape as in the entry pass but goes to the
                            // OutCarImg endpoint.
                            string resultEmin = ParkingSqlHelper.HttpApi.HttpPost("OutCarImg", JsonConvert.SerializeObject(t));
                            model = JsonConvert.DeserializeObject<relustModel>(resultEmin);
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("发送更改图片URL失败", LogLevel.FATAL, ex);
                        }
                        // The outcome for exit rows is written with UpdateOutImageUrl rather than
                        // the Flag-named method the entry pass uses.
                        if (model != null && model.resultcode == 1)
                        {
                            //修改链接已发送
                            imageUrldal.UpdateOutImageUrl(orderNo, 1);
                        }
                        else
                        {
                            imageUrldal.UpdateOutImageUrl(orderNo, 2);
                        }
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }

                }

                //获取要修改的异常出场URL
                DataTable dtAbnorOut = imageUrldal.GetAbnorOutImageUrl();
                if (dtAbnorOut != null && dtAbnorOut.Rows.Count > 0)
                {
                    for (int i = 0; i < dtAbnorOut.Rows.Count; i++)
                    {
                        string imgUrl = dtAbnorOut.Rows[i]["imgUrl"].ToString();
                        string orderNo = dtAbnorOut.Rows[i]["orderNo"].ToString();
                        string carNo = dtAbnorOut.Rows[i]["carNo"].ToString();
                        dynamic t = new System.Dynamic.ExpandoObject();
                        t.version = Parkpubvarable.InterfaceVersion;
                        t.key = Parkpubvarable.parkKey;
                        t.carNo = carNo;
                        t.orderNo = orderNo;
                        t.imgUrl = imgUrl;

                        relustModel model = null;
                        try
                        {
                            // Abnormal-exit rows go to their own endpoint. Their outcome below is
                            // recorded through the same UpdateOutImageUrl call the exit pass uses,
                            // keyed by orderNo.
                            string resultEmin = ParkingSqlHelper.HttpApi.HttpPost("AbnorOutCarImg", JsonConvert.SerializeObject(t));
                            model = JsonConvert.DeserializeObject<relustModel>(resultEmin);
                        }
                        catch (Exception ex)
                        {
                            LogManagement.WriteToFile("发送更改图片URL失败", LogLevel.FATAL, ex);
                        }
                        if (model != null && model.resultcode == 1)
                        {
                            //修改链接已发送
                            imageUrldal.UpdateOutImageUrl(orderNo, 1);
                        }
                        else
                        {
                            imageUrldal.UpdateOutImageUrl(orderNo, 2);
                        }
                        // This is the same per-row throttle, so a long abnormal-exit list delays
                        // the return of the whole method.
                        Thread.Sleep(Parkpubvarable.HttpPostIntervalTime);
                    }

                }
              
                

            }
            catch (Exception ex)
            {
                // The exception is logged at FATAL and swallowed, so callers never see it and
                // cannot tell a partial run from a complete one.
                LogManagement.WriteToFile("发送更改图片URL失败", LogLevel.FATAL, ex);
   
            }

        }
    }
}
