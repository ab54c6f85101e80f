/*
 * Sends one local file to a URL as a multipart/form-data POST and keeps the server's reply as
 * text. Callers set the URL, proxy, timeout, cookies and form fields first, then call UploadFile.
 * UploadFile builds the request and works out the exact body length from the form-field block, the
 * file-part header, the file size and the closing boundary. It then streams those pieces in that
 * order. The public byte counters let another thread follow file progress while WriteFile runs,
 * and Response holds the reply once UploadFile returns.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using IXVEVO.InstantShare;
using System.Collections;

namespace IXVEVO.InstantShare
{
    public class ISUploader
    {
        const string CONTENT_DISP = "Content-Disposition: form-data; name=";
        /// <summary>
        /// Separates every part of the body and is named in the Content-Type header; under the
        /// multipart format it must not occur inside the field or file data, or the server would
        /// split the body there.
        /// </summary>
        const string BOUNDARY_BASE = "Bnd98s----------Sle34KdjFLoq9j2";
        const string BOUNDARY_CONTENT = "--" + BOUNDARY_BASE;
        const string BOUNDARY_FINISH = "--" + BOUNDARY_BASE + "--";
        const string NEWLINE = "\r\n";

        HttpWebRequest m_WebReq;
        /// <summary>
        /// Field name to value; a repeated name replaces the earlier value, and Hashtable order is
        /// not defined, so fields reach the server in no set order.
        /// </summary>
        Hashtable      m_FormVars = new Hashtable();
        CookieCollection m_Cookies = new CookieCollection();
        string m_URL = "";
        string m_RespStr = "";
        int    m_BufSize = 10240;


//* upload progress
public long m_UploadTotalBytes = 0;
/// <summary>
/// These count file bytes only: UploadFile sets the total to the file length and resets sent to
/// zero, and WriteFile adds each chunk, so headers and boundaries are never counted.
/// </summary>
public long m_UploadSentBytes = 0;

bool m_bUseProxy = true;
string m_strProxy = "";
/// <summary>
/// Milliseconds for HttpWebRequest.Timeout: zero means wait without limit, a positive value is
/// applied as given, and a negative value leaves the request's own default.
/// </summary>
int m_nTimeout = 0;

        public ISUploader()
        {}

        public ISUploader( string strURL )
        {
            m_URL = strURL;
        }

        public bool UseProxy
        {
            get { return m_bUseProxy; }
            set { m_bUseProxy = value; }
        }

        public string ProxyServer
        {
            get { return m_strProxy; }
            set { m_strProxy = value; }
        }

        public int WebTimeout
        {
            get { return m_nTimeout; }
            set { m_nTimeout = value; }
        }

        public string URL
        {
            set
            { m_URL = value; }

            get
            { return m_URL; }
        }

        public string Response
        {
            get { return m_RespStr; }
        }

        public void AddCookie( string strName, string strValue, string strPath, string strDomain )
        {
            Cookie cookie = new Cookie( strName, strValue, strPath, strDomain );
            m_Cookies.Add( cookie );
        }

        public void AddFormVariable( string strName, string strValue )
        {
            m_FormVars[strName] = strValue;
        }

        /// <summary>
        /// Reads the reply to the finished request into m_RespStr. An HTTP error status arrives as
        /// a WebException that still carries a response, so its body is read like a success; only
        /// failures with no response at all, such as a refused connection, are rethrown.
        /// </summary>
        private void GetResponse()
        {
            Stream instream;
            WebResponse response;

            try
            {
                response = m_WebReq.GetResponse();
            }
            catch ( WebException we )
            {
                if ( we.Response == null )
                    throw;
                response = we.Response;
            }

            if ( response != null )
            {
                instream = response.GetResponseStream();
                StreamReader sr = new StreamReader( instream );

                // Read the response.
                string strLine;
                StringBuilder sb = new StringBuilder();
                // ReadLine drops the line ends, so each line is rejoined with a bare "\n"; a reply
                // of "OK\r\ndone" becomes "OK\ndone\n".
                while( ( strLine = sr.ReadLine() ) != null )
                {
                    sb.Append( strLine + "\n" );
                }

                response.Close();
                m_RespStr = sb.ToString();
            }
        }

        /// <summary>
        /// Builds one part per form field: boundary line, Content-Disposition naming the field, a
        /// blank line, then the value and CRLF. That trailing CRLF puts the next boundary, which
        /// the file header opens with, on its own line; an empty table yields an empty string.
        /// </summary>
        private string GetFormVarData()
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.IDictionaryEnumerator enumerator = m_FormVars.GetEnumerator();
            while( enumerator.MoveNext() )
            {
                sb.Append( "--" + BOUNDARY_BASE + NEWLINE );
                sb.Append( "Content-Disposition: form-data; name=\"" + enumerator.Key + "\"" + NEWLINE + NEWLINE );
                sb.Append( enumerator.Value + NEWLINE );
            }
            return( sb.ToString() );
        }

        /// <summary>
        /// The file always goes in a field named file1 and is labelled image/jpeg whatever its
        /// content. It carries the full local path as its filename, and the blank line ends the
        /// part headers so the file bytes follow directly.
        /// </summary>
        private string GetFileHeader( string strFilename )
        {
            return( "--" + BOUNDARY_BASE + NEWLINE +
                    "Content-Disposition: form-data; name=\"file1\"; filename=\"" + Path.GetFullPath( strFilename ) + "\"" + NEWLINE +
                    "Content-Type: image/jpeg" + NEWLINE + NEWLINE );
        }

        /// <summary>
        /// The leading CRLF ends the file data before the final boundary, whose trailing "--" marks
        /// the end of the whole body.
        /// </summary>
        private string GetFileTrailer()
        {
            return( NEWLINE + "--" + BOUNDARY_BASE + "--");
        }

        /// <summary>
        /// Counts bytes, not characters, because ContentLength is in bytes: a field value "é" is
        /// one char but two UTF-8 bytes.
        /// </summary>
        private int GetUTF8Length( string str )
        {
            byte[] utf8 = Encoding.UTF8.GetBytes( str );
            return( utf8.Length );
        }

        private void WriteString( Stream io, string str )
        {
            byte[] utf8 = Encoding.UTF8.GetBytes( str );
            io.Write( utf8, 0, utf8.Length );
        }

        /// <summary>
        /// Copies the file in m_BufSize chunks, so a 25,000-byte file goes out as reads of 10,240,
        /// 10,240 and 4,520 bytes, with m_UploadSentBytes rising after each.
        /// </summary>
        private void WriteFile( Stream streamWrite, string strFilename )
        {
            FileStream fs = System.IO.File.Open( strFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fs.Seek( 0, System.IO.SeekOrigin.Begin );

            // Chunk through file.
            byte[] buffer = new byte[m_BufSize];
            int nRead;

            while( ( nRead = fs.Read( buffer, 0, m_BufSize ) ) > 0 )
            {
                streamWrite.Write( buffer, 0, nRead );
                m_UploadSentBytes += nRead;
            }

            fs.Close();
        }

        public void UploadFile( string strFilename )
        {
            // Start the request.
            m_WebReq = (HttpWebRequest) WebRequest.Create( m_URL );

            // The cookie container is only created when cookies were added; otherwise the request
            // carries no cookies.
            if ( m_Cookies.Count > 0 )
            {
                m_WebReq.CookieContainer = new CookieContainer();
                m_WebReq.CookieContainer.Add( m_Cookies );
            }

            m_WebReq.ProtocolVersion = System.Net.HttpVersion.Version11;
            m_WebReq.Method = "POST";
            m_WebReq.ContentType = "multipart/form-data; boundary=" + BOUNDARY_BASE;
            m_WebReq.KeepAlive = true;

            // UseProxy false sends directly, a non-empty ProxyServer is used as the proxy, and an
            // empty one keeps the request's default proxy.
            if ( !UseProxy )
                m_WebReq.Proxy = GlobalProxySelection.GetEmptyWebProxy();
            else if ( ProxyServer.Length > 0 )
                m_WebReq.Proxy = new WebProxy( ProxyServer );

            if ( m_nTimeout == 0 )
                m_WebReq.Timeout = System.Threading.Timeout.Infinite;
            else if ( m_nTimeout > 0 )
                m_WebReq.Timeout = m_nTimeout;


            // Calculate pre- and post- internal file data.
            string strVars;
            string strFileHeader;
            string strFileTrailer;

            strVars = GetFormVarData();
            strFileHeader = GetFileHeader( strFilename );
            strFileTrailer = GetFileTrailer();

            // The declared ContentLength must match the bytes written below exactly or the request
            // fails. It is therefore summed from the same strings that are later written with the
            // same UTF-8 encoding, plus the file size.
            FileInfo finfo = new FileInfo( strFilename );

            // Figure out how much data to send.
            m_WebReq.ContentLength = GetUTF8Length( strVars ) +
                                     GetUTF8Length( strFileHeader ) +
                                     GetUTF8Length( strFileTrailer ) +
                                     finfo.Length;

            m_UploadTotalBytes = finfo.Length;
            m_UploadSentBytes = 0;
            // The write order below (fields, file header, file bytes, trailer) must stay as it is,
            // since the length above assumes exactly these four pieces.
            Stream io = m_WebReq.GetRequestStream();

            // First the header vars
            WriteString( io, strVars );

            // Now the file header as well
            WriteString( io, strFileHeader );

            // Now chunk through the bytes and print them as they go.
            WriteFile( io, strFilename );

            // And finally write our trailer stuff.
            WriteString( io, strFileTrailer );

            // Closing the stream completes the body, which must happen before GetResponse asks for
            // the reply.
            io.Close();

            // Get actual response from request.
            GetResponse();

            // Dropping the request means the next UploadFile call builds a fresh one from the
            // current settings.
            m_WebReq = null;
        }
    }
}
