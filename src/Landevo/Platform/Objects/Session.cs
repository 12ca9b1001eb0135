using System;

namespace Landevo.Platform.Objects
{
    /// <summary>A signed-in user's session; its Id travels in the SessionId cookie.</summary>
    public class Session
    {
        public string Id { get; set; }
        public User LoggedInUser { get; set; }
        public DateTime LastAccess { get; set; }
    }

    public class User
    {
        public string Id { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string SecurityQuestion { get; set; }
    }

    /// <summary>A Report record, as Engine.RetrieveById gives it.</summary>
    public class Report : JsonObject
    {
        public string Name { get { return GetString("Name"); } }
    }

    /// <summary>What a page view lets the user do with a record: None shows it read-only.</summary>
    public enum EnumAction { None }

    /// <summary>Which records a query gives: Nothing leaves the deleted ones out, NoneAndDeleted gives both.</summary>
    public enum DeletedOption { Nothing, NoneAndDeleted }
}
