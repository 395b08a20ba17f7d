using System;

namespace LANDAVEL.Client.EntityModel.Enum
{
    /// <summary>
    /// Value ints follow the port numbers of the plotter printing driver.
    /// </summary>
    [Serializable]
    public enum FDPlotterPort
    {
        /// <summary>
        /// Set to -1 because 0 already means LPT1.
        /// </summary>
        UNKNOWN = -1,
        LPT1 = 0, /* parallel port 1 */
        LPT2 = 1, /* parallel port 2 */
        LPT3 = 2, /* parallel port 3 */
        COMM1 = 3, /* serial port 1 */
        COMM2 = 4, /* serial port 2 */
        COMM3 = 5, /* serial port 3 */
        COMM4 = 6, /* serial port 4 */
        /// <summary>
        /// Values are not contiguous: COMM5–COMM8 use 13–16, so the port order can't be computed.
        /// </summary>
        COMM5 = 13, /* serial port 5 */
        COMM6 = 14, /* serial port 6 */
        COMM7 = 15, /* serial port 7 */
        COMM8 = 16, /* serial port 8 */
        USB = 11, /* usb */
        TCPIP = 8 /* TCP/IP (WSOCK.DLL) */
    }
}
