namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
    using System;
    using Velrinia.WebSpider;

    /// <summary>
    ///   Contains the proxy server options of the program.
    /// </summary>
    [Serializable]
    public class ProxyServerOptions : ProxyOptionsBase, ICloneable
    {
        public bool proxyServerEnabled;

        public string address;

        public int port;

        public Authentication authentication;

        public override bool UsesAProxyServer()
        {
            return this.proxyServerEnabled;
        }

        public override string GetProxyAddress()
        {
            return this.address;
        }

        public override int GetProxyPort()
        {
            return this.port;
        }

        public override Authentication GetProxyAuthentication()
        {
            return this.authentication;
        }

        /// <summary>
        ///   Gets the clone of this object as a new object.
        /// </summary>
        public object Clone()
        {
            var clone = new ProxyServerOptions();
            clone.proxyServerEnabled = this.proxyServerEnabled;
            clone.address = this.address;
            clone.port = this.port;
            if (this.authentication != null)
            {
                clone.authentication = (Authentication)this.authentication.Clone();
            }
            return clone;
        }
    }
}
