// Stands in for the device's local-notification service (the mobile plug-in that shows a reminder
// after a delay): each notification sent is kept, with the time it is due, instead of being handed
// to the device.
using System;
using System.Collections.Generic;

public static class LocalNotification
{
    public class Notification
    {
        public int Id;
        public string Message;
        public DateTime Due;
    }

    /// <summary>The notifications sent, in order.</summary>
    public static readonly List<Notification> Scheduled = new List<Notification>();

    public static void SendNotification(int id, TimeSpan delay, string message)
    {
        Scheduled.Add(new Notification { Id = id, Message = message, Due = DateTime.Now + delay });
    }
}
