/*
 * Listens on a serial port for card reader frames and raises CardNumberArrivedEvent with the card
 * number cut out of each frame. StartReading hooks the data handler before opening the port, and
 * StopReading unhooks it and closes the port.
 */
using System;
using System.IO.Ports;

namespace ClassLibrary2.Services
{
    public class CardReaderService 
    {
        #region Private variables

        private string IncomingcardNumberTemp;
        private SerialPort port;

        #endregion Private variables

        #region Events
        public event CardNumberArrived CardNumberArrivedEvent;

        #endregion Events

        #region Constructors

        public CardReaderService()
        {
            port = new SerialPort("COM5", 9600, Parity.None, 8, StopBits.One);
        }

        public CardReaderService(string portNumber, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            port = new SerialPort(portNumber, baudRate, parity, dataBits, stopBits);
        }

        #endregion

        #region Public methods

        public void StartReading()
        {
            // Subscribing before Open means data arriving right after the port opens is handled.
            port.DataReceived += port_DataReceived;
            port.Open();
        }

        public void StopReading()
        {
            port.DataReceived -= port_DataReceived;
            port.Close();
        }

        #endregion

        #region Private methods
        /// <summary>
        /// SerialPort raises this on a secondary thread, so event subscribers run off the caller's
        /// thread.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Read all digits
            string cardNumberTemp = port.ReadTo(Convert.ToChar(2).ToString());

            //It removes the start marker
            int index = cardNumberTemp.IndexOf(Convert.ToChar(1).ToString());
            // Keeps what follows the code-1 marker and drops the last character; e.g. a
            // 7-character read with the marker at index 0 yields the 5 characters starting at
            // index 1.
            string cardNumber = cardNumberTemp.Substring(index + 1, cardNumberTemp.Length - (index + 2));

            if (this.CardNumberArrivedEvent != null)
            {
                CardNumberArrivedEvent(cardNumber);
            }
        }
        #endregion Private methods
    }
}
