/*
 * Declares delegate types and EventArgs subclasses for device events. Most delegates follow the
 * (object sender, SomeEventArgs e) pattern with a class derived from EventArgs. ConnectDevice and
 * DisconnectDevice instead take the device id as a plain string. None of the argument classes here
 * declares a member, so a subscriber learns only that the event happened and which sender raised
 * it.
 */
using System;

namespace DeviceConnections
{
    /// <summary>
    /// UserVerifyEventHandler and UserVerifyAnvizEventHandler share one signature but are distinct
    /// delegate types. An instance of one cannot be assigned to a variable of the other, though the
    /// same method can be subscribed through both.
    /// </summary>
    public delegate void UserVerifyEventHandler(object sender, DeviceConnVerifyEventArgs e);
    public delegate void UserVerifyAnvizEventHandler(object sender, DeviceConnVerifyEventArgs e);
    public delegate void UserNotVerifyEventHandler(object sender, DeviceConnNotVerifyEventArgs e);
    public delegate void ConnectDeviceEventHandler(object sender, DeviceConnErrorEventArgs e);
    public delegate void EnrollFingerEventHandler(object sender, EnrollFingerEventArgs e);
    public delegate void EnrollFingerEventUSBHandler(object sender, EnrollFingerUSBEventArgs e);
    public delegate void FingerEventHandler(object sender, FingerEventArgs e);
    public delegate void RFIDCardVerifyEventHandler(object sender, RFIDCardVerifyEventArgs e);
    public delegate void ReceiveFingerImageEventHandler(object sender, ReceiveFingerImageEventArgs e);
    public delegate void ActiveTagReceivedEventHandler(object sender, ActiveTagReceivedEventArgs e);
    public delegate void ActiveTagCumulativeListReceivedEventHandler(object sender, ActiveTagCumulativeListReceivedEventArgs e);
    public delegate void ActiveTagRealTimeListReceivedEventHandler(object sender, ActiveTagRealTimeListReceivedEventArgs e);
    public delegate void ActiveCumulativeListNewRecievedEventHandler(object sender, ActiveCumulativeListNewRecievedEventArgs e);
    public delegate void ActiveCumulativeListUpdateRecievedEventHandler(object sender, ActiveCumulativeListUpdateRecievedEventArgs e);
    public delegate void CardVerifyKimaldiEventHandler(object sender, CardVerifyKimaldiEventArgs e);
    public delegate void CardVerifyKimaldiButtonClickEventHandler(object sender, CardVerifyKimaldiButtonClickEventArgs e);
    public delegate void KimaldiOnKeyEventHandler(object sender, KimaldiOnKeyEventArgs e);
    public delegate void KimaldiOnDigitalInputEventHandler(object sender, KimaldiOnDigitalInputEventArgs e);
    public delegate void DoorStatusHandler(object sender, DoorStatusEventArgs e);
    public delegate void TagUHFReceivedHandler(object sender, TagUHFReceived e);
    public delegate void UHFReaderScheduleHandler(object sender, UHFReaderSchedule e);
    public delegate void InbioEventTriggerHandler(object sender, InbioEventTriggerEventArgs e);
    /// <summary>
    /// Program's OnConnect and OnDisconnect handlers use this (sender, deviceID) shape.
    /// ExampleDriver's ConnectedDevice and DisconnectedDevice calls pass the same two values.
    /// </summary>
    public delegate void ConnectDevice(object sender, string deviceID);
    public delegate void DisconnectDevice(object sender, string deviceID);

    /// <summary>
    /// These classes are empty, so they carry nothing beyond EventArgs itself. A field added to one
    /// must also be set by the code that constructs it.
    /// </summary>
    public class DeviceConnVerifyEventArgs : EventArgs
    {
    }

    public class DeviceConnNotVerifyEventArgs : EventArgs
    {
    }

    public class DeviceConnErrorEventArgs : EventArgs
    {
    }

    public class EnrollFingerEventArgs : EventArgs
    {
    }

    public class EnrollFingerUSBEventArgs : EventArgs
    {
    }

    public class FingerEventArgs : EventArgs
    {
    }

    public class RFIDCardVerifyEventArgs : EventArgs
    {
    }

    public class ReceiveFingerImageEventArgs : EventArgs
    {
    }

    public class ActiveTagReceivedEventArgs : EventArgs
    {
    }

    public class ActiveTagCumulativeListReceivedEventArgs : EventArgs
    {
    }

    public class ActiveTagRealTimeListReceivedEventArgs : EventArgs
    {
    }

    public class ActiveCumulativeListNewRecievedEventArgs : EventArgs
    {
    }

    public class ActiveCumulativeListUpdateRecievedEventArgs : EventArgs
    {
    }

    public class CardVerifyKimaldiEventArgs : EventArgs
    {
    }

    public class CardVerifyKimaldiButtonClickEventArgs : EventArgs
    {
    }

    public class KimaldiOnKeyEventArgs : EventArgs
    {
    }

    public class KimaldiOnDigitalInputEventArgs : EventArgs
    {
    }

    public class DoorStatusEventArgs : EventArgs
    {
    }

    /// <summary>
    /// TagUHFReceived and UHFReaderSchedule are argument classes despite their names. They derive
    /// from EventArgs and serve as the e parameter of TagUHFReceivedHandler and
    /// UHFReaderScheduleHandler.
    /// </summary>
    public class TagUHFReceived : EventArgs
    {
    }

    public class UHFReaderSchedule : EventArgs
    {
    }

    public class InbioEventTriggerEventArgs : EventArgs
    {
    }
}
