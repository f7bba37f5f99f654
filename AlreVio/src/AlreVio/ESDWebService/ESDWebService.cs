namespace AlreVio.ESDWebService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the content web service (SOAP 1.1, namespace http://tempuri.org/). The address comes from the
    /// settings; callers set Url to the primary or secondary service of ESDConnectionManager.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ESDWebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class ESDWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ESDWebService() {
            this.Url = global::AlreVio.Properties.Settings.Default.ZENMEZO_ESDWebService_ESDWebService;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetThumbnailsCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetThumbnailsCount(int productID, string productLine) {
            object[] results = this.Invoke("GetThumbnailsCount", new object[] {
                        productID,
                        productLine});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadContentFileHash", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadContentFileHash(int productID, string productLine, string path) {
            object[] results = this.Invoke("DownloadContentFileHash", new object[] {
                        productID,
                        productLine,
                        path});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadContentFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadContentFile(int productID, string productLine, string path, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] hash) {
            object[] results = this.Invoke("DownloadContentFile", new object[] {
                        productID,
                        productLine,
                        path,
                        hash});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadImageData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadImageData(int productID, string productLine, string path, out string ext, out bool zipped) {
            object[] results = this.Invoke("DownloadImageData", new object[] {
                        productID,
                        productLine,
                        path});
            ext = ((string)(results[1]));
            zipped = ((bool)(results[2]));
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadImageDataMAC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadImageDataMAC(int productID, string productLine, string path) {
            object[] results = this.Invoke("DownloadImageDataMAC", new object[] {
                        productID,
                        productLine,
                        path});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadImageDataMAC2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ThumbnailRespond[] DownloadImageDataMAC2(int productID, string productLine, string[] paths) {
            object[] results = this.Invoke("DownloadImageDataMAC2", new object[] {
                        productID,
                        productLine,
                        paths});
            return ((ThumbnailRespond[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadFileSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DownloadFileSize(int productID, string productLine, string path, out string[] fileName, out int[] fileSize) {
            object[] results = this.Invoke("DownloadFileSize", new object[] {
                        productID,
                        productLine,
                        path});
            fileName = ((string[])(results[1]));
            fileSize = ((int[])(results[2]));
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckLayoutGraphic", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckLayoutGraphic(int productID, string productLine, string path, out string[] fileName, out int[] fileSize) {
            object[] results = this.Invoke("CheckLayoutGraphic", new object[] {
                        productID,
                        productLine,
                        path});
            fileName = ((string[])(results[1]));
            fileSize = ((int[])(results[2]));
            return ((bool)(results[0]));
        }
    }
}
