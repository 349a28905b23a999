/*
 * Holds one nonce per instance: the 16 bytes of a new GUID as Base64, returned unchanged by
 * GetNonce.
 */
using System;

namespace Galtenix.Web.Client.Services
{
    public class NonceService : INonceService
    {
        private readonly string _nonce;
        public NonceService()
        {
            _nonce = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
        }

        public string GetNonce()
        {
            return _nonce;
        }
    }
}
