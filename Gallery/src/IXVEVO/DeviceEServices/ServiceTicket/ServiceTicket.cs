/*
 * Declares the classes that XmlSerializer maps to and from two XML vocabularies: an intent ticket
 * (Intent, with a logging level and workflow tasks whose features carry raw Option elements) and a
 * Ticket envelope used for device service exchanges. Ticket groups optional sections for task
 * status and error, authentication, upload settings, the file list, per-service request data, the
 * service list and filter, job polling and a job list, and each listed job can embed an Intent.
 * The classes hold no logic. Public fields become child elements, fields marked XmlAttribute
 * become attributes, and a null reference field is left out. Namespaces come from the XmlType and
 * XmlRoot attributes, and ServiceList, Filter and FileList are forced into the empty namespace
 * when nested in a Ticket.
 */
using System;
using System.Xml.Serialization;
using IXVEVO.DeviceEServices.ServiceTicket;

namespace IXVEVO.DeviceEServices.ServiceTicket
{
	/// <summary>
	/// Intent carries an XmlRoot, so it can be serialized as a document of its own, and it is also
	/// nested inside jobType.IntentTicket.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/", IsNullable=false)]
	public class Intent {
		public IntentLogging Logging;
		/// <summary>
		/// Naming the element on an array field writes each task as a repeated &lt;Task&gt; sibling
		/// directly under Intent, with no wrapping element; a null array writes nothing.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Task")]
		public WorkflowTask[] Task;
	}
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
	public class IntentLogging {
		/// <summary>
		/// Level is a value type, so it is always written, using its default value when it was
		/// never set.
		/// </summary>
		public LoggingLevels Level;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
	public class Feature {

		/// <summary>
		/// Option keeps each option as an untyped XmlElement, so option markup passes through
		/// without a typed class; each entry appears as a repeated &lt;Option&gt; element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Option")]
		public System.Xml.XmlElement[] Option;

		/// <summary>
		/// DataType ID maps id to the XML Schema ID type and writes it as an attribute of
		/// &lt;Feature&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
		public string id;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
	public class Values {

		[System.Xml.Serialization.XmlElementAttribute("Feature")]
		public Feature[] Feature;
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com/schemas/imaging/con/tickets/1.0/")]
	public class WorkflowTask {
		public Values Values;

		/// <summary>
		/// taskType is written as an attribute on the &lt;Task&gt; element rather than as a child
		/// element.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute]
		public string taskType;
	}

/// <summary>
/// The empty root namespace keeps ServiceList unqualified, whether it is read on its own or read
/// through Ticket.ServiceList.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class ServiceList {
    /// <summary>
    /// Each service is written as a repeated &lt;Service&gt; element with no wrapper, like
    /// Intent.Task.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Service")]
    public serviceType[] Service;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Version;
}

public class serviceType {
	
    public int ServiceType;
	
    public int IntentType;

    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string ConfigWizardURL;
	
    public string Direction;
	
    public string FileTypes;
	
    public bool MembersOnly;
	
    public string ServiceName;
	
    public string ServiceTooltip;
	
    public string ServiceShortName;
	
    public string Description;
	
    /// <summary>
    /// This field is a uint, so a negative size cannot be held, unlike the int in
    /// serviceInstanceType and the integer string in Upload.
    /// </summary>
    public uint MaxUploadFileSize;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string IconURL;
}

/// <summary>
/// The root name Filter replaces the class name filterType, and Ticket.Filter reuses it in the
/// empty namespace.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Filter", Namespace="", IsNullable=false)]
public class filterType {
	
    /// <summary>
    /// XmlArray and XmlArrayItem together produce
    /// &lt;SKU-List&gt;&lt;SKU&gt;…&lt;/SKU&gt;&lt;/SKU-List&gt;, and IsNullable=false means null
    /// entries are not written with xsi:nil.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("SKU", IsNullable=false)]
    [System.Xml.Serialization.XmlArrayAttribute("SKU-List")]
    public string[] SKUList;
	
    public string Region;
}

/// <summary>
/// The root name serviceInstance replaces the class name, and the element is read in the empty
/// namespace.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("serviceInstance", Namespace="", IsNullable=false)]
public class serviceInstanceType {
	
    /// <summary>
    /// The status element holds a url attribute and its value as text, as laid out in
    /// serviceInstanceTypeStatus.
    /// </summary>
    public serviceInstanceTypeStatus status;
	
    public string clientType;
	
    public int MaxUploadFileSize;
	
    public string ServiceListVersion;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string registrationURL;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string interactiveURL;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string ticketURL;
	
    /// <summary>
    /// auth, job, intent and rcvr each use the same soapSvc shape, a wsdl address and a listener
    /// address.
    /// </summary>
    public soapSvc auth;
	
    public soapSvc job;
	
    public soapSvc intent;
	
    public soapSvc rcvr;
	
    /// <summary>
    /// comment, version and changeDate are attributes on the root. Because they are strings,
    /// changeDate is not parsed as a date.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string comment;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string version;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string changeDate;
}

public class serviceInstanceTypeStatus {
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
    public string url;
	
    /// <summary>
    /// XmlText makes Value the text content of &lt;status&gt;, beside its url attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public statusEnum Value;
}

public class soapSvc {
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string wsdl;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string listener;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/", IsNullable=false)]
public class ServiceStatusList {
	
    public ServiceStatus ServiceStatus;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class ServiceStatus {
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string version;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string IntentType;
}

/// <summary>
/// Ticket is a root element in its own namespace, and all its sections are optional references that
/// are left out when null.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/", IsNullable=false)]
public class Ticket {
    public Task Task;

    public Authentication Authentication;

    public Upload Upload;

    /// <summary>
    /// FileList is forced into the empty namespace even though Ticket is namespaced, so its element
    /// must appear unqualified.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="")]
    public FileList FileList;

	/// <summary>
	/// strFileList has no attribute, so it is written as its own &lt;strFileList&gt; element in the
	/// Ticket namespace, next to FileList.
	/// </summary>
	public string strFileList;

    public Service Service;
    [System.Xml.Serialization.XmlElementAttribute(Namespace="")]
    public ServiceList ServiceList;
    [System.Xml.Serialization.XmlElementAttribute(Namespace="")]
    public filterType Filter;

    public JobPoll JobPoll;
	
    /// <summary>
    /// Without XmlElement the array is wrapped: &lt;JobList&gt; holds one &lt;jobType&gt; element
    /// per job, and null entries are skipped.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public jobType[] JobList;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Task {
	
    public string TaskType;
	
    public string JobID;
	
    public bool Aggregate;
	
    /// <summary>
    /// DataType integer on a string keeps the text as given, so the field type sets no numeric
    /// range; the same applies to ErrorCode and MaxUploadFileSize.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string OverallStatus;
	
    public Error Error;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Error {
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string ErrorCode;
	
    public string ErrorText;
	
    public string Detail;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Authentication {
	
    public MemberAuth MemberAuth;
	
    public DeviceAuth DeviceAuth;
	
    public string Realm;
	
    public string Lang;
	
    public string ClientType;
	
    public Locale Locale;
	
    /// <summary>
    /// Credentials is written as an attribute of &lt;Authentication&gt;, while the other members
    /// are child elements.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Credentials;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class MemberAuth {
	
    public string username;
	
    public string password;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class DeviceAuth {
	
    public string DeviceID;
	
    public string Hash;
	
    public string Algorithm;
	
    public string Nonce;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Locale {
	
    public string Lang;
	
    public string Region;
	
    public string ISOCountryCode;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Upload {
	
    public AcceptTransferMethods AcceptTransferMethods;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string TransferURL;
	
    public string FileTypes;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string MaxUploadFileSize;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class AcceptTransferMethods {
	
    /// <summary>
    /// The list is wrapped: &lt;UploadInterfaceList&gt; holds one &lt;UploadInterface&gt; per
    /// entry, each carrying Method and Version attributes.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public UploadInterface[] UploadInterfaceList;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class UploadInterface {
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Method;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Version;
}

public class FileList {
	
    public string Version;
	
    [System.Xml.Serialization.XmlElementAttribute("FileProperties")]
    public FileProperties[] FileProperties;
}

public class FileProperties {
	
    public string FileName;
	
    public string FileHash;
	
    /// <summary>
    /// SizeInBytes is written only when SizeInBytesSpecified is true. For example, SizeInBytes =
    /// 2048 with the flag left false produces no &lt;SizeInBytes&gt; element.
    /// </summary>
    public int SizeInBytes;
	
    /// <summary>
    /// The serializer sets this flag when SizeInBytes is present on read, and XmlIgnore keeps the
    /// flag itself out of the XML.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SizeInBytesSpecified;
	
    public string ViewName;

    public string Caption;
}

/// <summary>
/// Service holds one optional section per service kind, plus a SkinID attribute on the
/// &lt;Service&gt; element.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Service {
	
    public PhotoShare PhotoShare;
	
	public Destination Destination;
	
	public PhotoFinish PhotoFinish;

    public ShareToWeb ShareToWeb;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SkinID;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class PhotoShare {
	
    public string To;
	
    public string From;
	
    public string Subject;
	
    public string Message;
	
    public string EmailStyle;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string PreviewURL;
	
	public string ForwardedJobID;

    /// <summary>
    /// version, ServiceType and DeviceType are attributes of &lt;PhotoShare&gt;; the two
    /// integer-typed ones are kept as strings.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string version;
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string ServiceType;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DeviceType;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class Destination {	
    public string GUID;
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string version;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class PhotoFinish {
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string ShoppingCartURL;
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string version;
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string ServiceType;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DeviceType;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class ShareToWeb {
	
    public string Site;
	
    public string LogonUsername;
	
    public string LogonPassword;
	
    public string AccountName;
	
    public string ServiceName;
	
    public string RepositoryName;
	
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
    public string AlbumURL;
	
	/// <summary>
	/// AlbumList is written as &lt;AlbumList&gt;&lt;Album&gt;…&lt;/Album&gt;&lt;/AlbumList&gt;, and
	/// null album names are skipped.
	/// </summary>
	[System.Xml.Serialization.XmlArrayItemAttribute("Album", IsNullable=false)]
	public string[] AlbumList;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string version;
	
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string ServiceType;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string DeviceType;
}

public class JobPoll {
	
    public statusEnum status;
	
    public Jobs NewJobs;
	
    public AutoPrint AutoPrintJobs;
}

public class Jobs {

    /// <summary>
    /// The count attribute sits on the outer element and the string becomes a child element, giving
    /// &lt;NewJobs count="…"&gt;&lt;NewJobs&gt;…&lt;/NewJobs&gt;&lt;/NewJobs&gt; inside JobPoll.
    /// </summary>
    public string NewJobs;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int count;
	
    /// <summary>
    /// count is written only when countSpecified is true; otherwise the attribute is left out
    /// rather than written as 0.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool countSpecified;
}

public class AutoPrint {
	
    public bool AutoPrintJobs;
	
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public int count;
	
    /// <summary>
    /// The same Specified pattern applies here: the count attribute on the auto-print element
    /// appears only when this flag is set.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool countSpecified;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class jobType {
	
    /// <summary>
    /// IntentTicket embeds a full Intent, whose own XmlType namespace applies to its content inside
    /// the job.
    /// </summary>
    public Intent IntentTicket;
	
    /// <summary>
    /// Date is a value type, so it is always written as an xs:dateTime, even when unset.
    /// </summary>
    public System.DateTime Date;
	
    public senderType Sender;
	
    public int AssetCount;
	
    public string JobMark;
	
    public string JobError;

    public bool Autoprint;
	
    /// <summary>
    /// id is an attribute on each &lt;jobType&gt; element inside JobList.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string id;
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.hp.com/imaging/devSvc/2001/types/")]
public class senderType {
	
    public string MemberName;
	
    public string Realm;
	
    public string GivenName;
	
    public string Surname;
	
    public string DeviceID;
	
    public string DeviceName;
}
}
