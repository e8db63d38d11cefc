namespace Elredex.Framework.Modules.Domain
{
    /// <summary>A person (user) of the organisation, as kept in SYS_PERSON.</summary>
    public class Person
    {
        public string Id { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
        /// <summary>Above zero: the account is disabled.</summary>
        public int State { get; set; }
    }
}
