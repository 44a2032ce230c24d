namespace DRAVEVIO.DTM500.Library
{
    public static class CommunicationFactory
    {
        /// <summary>
        /// This function allows the user to create the communication interface with the driver. Currently Protocol HART and Profibus are supported.
        /// </summary>
        /// <param name="oProtocol">Accepted values HART and Profibus.</param>
        /// <returns>Returns HART ICServerRequest or Profibus ICServerRequest Interface.</returns>
        public static ICServerRequest CreateQServer(Protocol oProtocol)
        {
            // Any value other than HART or PROFIBUS returns null, so callers must check the
            // result.
            switch( oProtocol)
            {    
                case Protocol.HART :
                    return (new QServerHART());
                case Protocol.PROFIBUS:              
                    return (new QServerProfibus());                   
            }
            return null;
        }
    }
}
