using System.Threading.Tasks;

namespace rIoTUi.Helpers
{
    /// <summary>
    /// Asynchronous; the result tells whether a clone was made.
    /// </summary>
    public interface ICloneDriver<in T>
    {
        Task<bool> Clone(T _parentSelected);
    }
}
