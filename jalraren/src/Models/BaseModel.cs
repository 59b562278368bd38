namespace jalraren.Models
{
    /// <summary>
    /// The API's answer envelope around a single value.
    /// </summary>
    public class BaseModel<T>
    {
        public T Value { get; set; }
        public object ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool ProcessResult { get; set; }
    }
}
