/*
 * Serves HTML help pages embedded in the assembly. The parameterless GET delegates to the id route
 * with index.html. The id route loads the embedded resource named from the id, answering 404 when
 * none matches and otherwise 200 with the text as UTF-8 HTML.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect
{
    [RoutePrefix("v1.0/help")]
    public sealed class HelpController : ApiController
    {
        private const string IdRouteName = "v1.0_Help_Id";

        [HttpGet, Route]
        public HttpResponseMessage Help() => Help("index.html");

        [HttpGet, Route("{id}", Name = IdRouteName)]
        public HttpResponseMessage Help(string id)
        {
            string content = LoadContent(id);

            if (content == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound);
            }

            var response = Request.CreateResponse(HttpStatusCode.OK);
            try
            {
                response.Content = new StringContent(content, Encoding.UTF8, "text/html");
                return response;
            }
            catch (Exception ex)
            {
                // The response has not been handed to the framework yet, so it is disposed here
                // before the exception is logged and rethrown.
                response.Dispose();
                Trace.Out().Error(ex);
                throw;
            }
        }

        private static string LoadContent(string helpPage)
        {
            // GetManifestResourceStream(Type, name) prefixes the type's namespace, so id
            // index.html looks up MELRERO.Services.Api.Protect.Help.index.html; a missing resource
            // gives a null stream and this method returns null.
            string resourceName = string.Format(CultureInfo.InvariantCulture, "Help.{0}", helpPage);

            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(HelpController), resourceName))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var streamReader = new StreamReader(stream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }
    }
}
