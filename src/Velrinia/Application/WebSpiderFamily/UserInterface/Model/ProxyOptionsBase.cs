namespace Velrinia.Application.WebSpiderFamily.UserInterface.Model
{
    using System;
    using Velrinia.WebSpider;

    /// <summary>
    ///   The proxy server the program connects through.
    /// </summary>
    [Serializable]
    public abstract class ProxyOptionsBase
    {
        public abstract bool UsesAProxyServer();

        public abstract string GetProxyAddress();

        public abstract int GetProxyPort();

        public abstract Authentication GetProxyAuthentication();

        public bool w()
        {
            return this.UsesAProxyServer();
        }

        public string a()
        {
            return this.GetProxyAddress();
        }

        public int h()
        {
            return this.GetProxyPort();
        }

        public Authentication n()
        {
            return this.GetProxyAuthentication();
        }
    }
}
