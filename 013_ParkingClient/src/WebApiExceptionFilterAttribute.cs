/*
 * Turns any exception left unhandled by a Web API action into an empty 500 response after writing
 * it to the log.
 */
using System;
using System.Net;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Microsoft.Owin;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using Owin;

namespace ParkingClient
{
    public class WebApiExceptionFilterAttribute : ExceptionFilterAttribute
    {
        public override void OnException(HttpActionExecutedContext actionExecutedContext)
        {
            LogManagement.WriteToFile("Uncatched exception", LogLevel.Error, actionExecutedContext.Exception);
            // Setting Response replaces whatever the action would have produced, so the client
            // receives a bare status with no exception details.
            actionExecutedContext.Response = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.InternalServerError);
            base.OnException(actionExecutedContext);
        }
    }
}
