using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace IXVEVO.CUE.Utilities.AutoProxy
{
  using IXVEVO.CUE.Utilities.InteropServices.Win32;
  
	/// <summary>
	/// Summary description for AutoProxyWart.
	/// </summary>
	public class AutoProxyWart
	{

    /// <summary>
    /// Get the Auto Proxy Config URL from Internet Explorer
    /// </summary>
    /// <returns>RL string or null if no AutoConfig URL exists</returns>
    public static String GetAutoConfigUrl()
    {
      // Stays empty when the settings query fails, so callers see an empty string rather than null
      // on failure; a null can still come back when the query succeeds but no config URL is set.
      String autoUrl = "";

      WinHttp.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG ieProxyConfig = new WinHttp.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG();

      //
      // attempt to get IE proxy settings
      //
      if (WinHttp.WinHttpGetIEProxyConfigForCurrentUser(ref ieProxyConfig))
      {
        autoUrl = ieProxyConfig.lpszAutoConfigUrl;
      }
      
      return autoUrl;
    }
    
    /// <summary>
    /// Get all the Auto Proxy Config settings, Config URL or AutoDetect from IE
    /// </summary>
    public static bool GetAutoConfigProxySettings(ref string strAutoConfigUrl, ref bool bAutoDetect)
    {
      // Both ref outputs are left untouched when the query fails, so callers keep whatever values
      // they passed in.
      WinHttp.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG WinHttp_IE_Proxy_Configuration = new WinHttp.WINHTTP_CURRENT_USER_IE_PROXY_CONFIG(); 

      //
      // attempt to get IE proxy settings
      //
      if (WinHttp.WinHttpGetIEProxyConfigForCurrentUser(ref WinHttp_IE_Proxy_Configuration))
      {
        strAutoConfigUrl = WinHttp_IE_Proxy_Configuration.lpszAutoConfigUrl;
        bAutoDetect = WinHttp_IE_Proxy_Configuration.fAutoDetect;
        return true;
      }
      return false;
    }

    public static string GetProxyForUrl(string strURL)
    {
      // Passes the configured URL as it stands; an empty or null URL makes the overload fall back
      // to auto-detection.
      return GetProxyForUrl(strURL, GetAutoConfigUrl());
    }

    public static bool GetAutoConfigProxyForUrl(string strURL, ref string strProxyList)
    {
      string strAutoConfigUrl = "";
      bool bAutoDetect = false;
      if(GetAutoConfigProxySettings(ref strAutoConfigUrl, ref bAutoDetect))
      {
        // A null URL with auto-detect off means no automatic proxy is configured, so no lookup is
        // attempted and strProxyList is left unchanged.
        if(strAutoConfigUrl != null || bAutoDetect)
        {
          strProxyList = GetProxyForUrl(strURL, strAutoConfigUrl);
          return true;
        }
        return false;
        
      }
      return false;
    }


    /// <summary>
    /// Get the proxy servers from the PAC file at the indicated URL
    /// </summary>
    /// <param name="strURL">URL of the email client.</param>
    /// <param name="strAutoConfigUrl">URL of the Proxy Auto Config file containing the PAC functions.</param>
    /// <returns>'|' delimited list of 'PROXY www.xxx.com;DIRECT'</returns>
    public static string GetProxyForUrl(string strURL, string strAutoConfigUrl)
    {
      string proxyServer = "";
      // The session handle opened here is closed before this method returns or throws, and a
      // failed open is not checked before the handle is used.
      IntPtr hSessionHandle = WinHttp.WinHttpOpen("IXVEVO InstantShare AutoProxy object",
         WinHttp.WINHTTP_ACCESS_TYPE_NO_PROXY,
         WinHttp.WINHTTP_NO_PROXY_NAME,
         WinHttp.WINHTTP_NO_PROXY_BYPASS,
         0);
      
      //
      // retrieve IE's proxy configuration and setup AutoProxy options structure
      //
      WinHttp.WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = new WinHttp.WINHTTP_AUTOPROXY_OPTIONS();
      WinHttp.WINHTTP_PROXY_INFO proxyInformation = new WinHttp.WINHTTP_PROXY_INFO();
      
      //
      // Do AutoProxy on the target url,
      // using the 2 mechanisms
      //
      if(strAutoConfigUrl != null && strAutoConfigUrl.Length > 0)
      {
        autoProxyOptions.lpszAutoConfigUrl = strAutoConfigUrl;
        autoProxyOptions.dwFlags = WinHttp.WINHTTP_AUTOPROXY_CONFIG_URL;
      }
      else
      {
        // With no config URL, WinHTTP must discover the PAC file itself using the DHCP and DNS
        // flags set below.
        autoProxyOptions.dwFlags = WinHttp.WINHTTP_AUTOPROXY_AUTO_DETECT;
      }

      //WINHTTP_AUTO_DETECT_TYPE_DHCP - Use DHCP to locate the proxy auto-configuration file.
      //WINHTTP_AUTO_DETECT_TYPE_DNS_A - Use DNS A record to locate the proxy auto-configuration file.      
      autoProxyOptions.dwAutoDetectFlags = WinHttp.WINHTTP_AUTO_DETECT_TYPE_DHCP
        | WinHttp.WINHTTP_AUTO_DETECT_TYPE_DNS_A;
      
      // Lets WinHTTP send the user's credentials if the server hosting the PAC file asks for
      // authentication.
      autoProxyOptions.fAutoLoginIfChallenged = true;
      
      //
      // attempt to exec AutoProxy
      //
      if (WinHttp.WinHttpGetProxyForUrl(hSessionHandle,
          strURL,
          ref autoProxyOptions,
          ref proxyInformation))
      {
        proxyServer = proxyInformation.lpszProxy;
      }
      else
      {
        string strError = "";
        // Must be read right after the failing WinHTTP call, before any other call that could
        // overwrite the last error.
        int iLastError = Marshal.GetLastWin32Error();
        switch (iLastError)
        {
          case WinHttp.ERROR_WINHTTP_INVALID_URL:
            strError = "ERROR_WINHTTP_INVALID_URL";
            break;
          case WinHttp.ERROR_WINHTTP_LOGIN_FAILURE:
            strError = "ERROR_WINHTTP_LOGIN_FAILURE";
            break;
          case WinHttp.ERROR_WINHTTP_UNRECOGNIZED_SCHEME:
            strError = "ERROR_WINHTTP_UNRECOGNIZED_SCHEME";
            break;
          case WinHttp.ERROR_WINHTTP_AUTODETECTION_FAILED:
            strError = "ERROR_WINHTTP_AUTODETECTION_FAILED";
            break;
          case WinHttp.ERROR_WINHTTP_BAD_AUTO_PROXY_SCRIPT:
            strError = "ERROR_WINHTTP_BAD_AUTO_PROXY_SCRIPT";
            break;    
          case WinHttp.ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT:
            strError = "ERROR_WINHTTP_UNABLE_TO_DOWNLOAD_SCRIPT";
            break;
          case WinHttp.ERROR_WINHTTP_INCORRECT_HANDLE_TYPE:
            strError = "ERROR_WINHTTP_INCORRECT_HANDLE_TYPE";
            break;

          default:
            // Codes without a named case keep their numeric value in the message.
            strError = "ERROR_WINHTTP: " + iLastError;
            break;
        }
        // Every failure is raised as an exception, so callers such as GetAutoConfigProxyForUrl get
        // no false return for a failed lookup.
        Win32Exception ex = new Win32Exception( iLastError, strError);
        WinHttp.WinHttpCloseHandle(hSessionHandle);
        throw ex;
      }
      WinHttp.WinHttpCloseHandle(hSessionHandle);
      return proxyServer;
    }

    /// <summary>
    /// User can call this function to get 
    /// </summary>
    public static StringCollection ParseProxyServerList(string strURL, string strProxyList)
    {
      StringCollection arrProxyServers = new StringCollection();

      // A null list yields one empty entry, not an empty collection, so callers always get at
      // least one item.
      if (strProxyList == null)
      {
        arrProxyServers.Add("");
        return arrProxyServers;
      }

      string strScheme = "none";
      if (strURL != null && strURL.IndexOf(":") >= 0)
      {
        // A URL with no colon leaves strScheme as "none".
        strScheme = strURL.Substring(0, strURL.IndexOf(":")).ToLower();
      }

      //
      // Convert proxy lists to lower case
      //
      strProxyList = strProxyList.ToLower();
      
      // Splits on both spaces and semicolons, so "PROXY a:80; DIRECT" gives the tokens "proxy",
      // "a:80", "" and "direct".
      String delim = " ;";
      // Split a delimited list into tokens	
      String[]strList = strProxyList.Split (delim.ToCharArray());
      foreach(string t in strList)
      {
        string strProxyServer = "";
        string strTemp        = "";
        if (t.IndexOf("=") > 0)
        {
          strTemp = strScheme + "=";
          if (t.IndexOf(strTemp) == 0)
          {
            strProxyServer = t.Replace(strTemp, "");
          }

        }
        else if (t.IndexOf("://") > 0)
        {
          strTemp = strScheme + "://";
          if (t.IndexOf(strTemp) == 0)
          {
            strProxyServer = t.Replace(strTemp, "");
          }
        }
        else 
        {
          strProxyServer = t;
        }

        // Empty tokens left by adjacent delimiters are dropped here.
        strProxyServer = strProxyServer.Trim();
        // store it only when it has something
        if (strProxyServer.Length > 0)
        {
          arrProxyServers.Add(strProxyServer);
        }           
      }
      
      return arrProxyServers;
    }
  }
}
