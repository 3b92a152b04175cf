// Stand-in for the framework's common interface of application-logic objects.
namespace Telvovio.General.ApplicationInterface
{
    /// <summary>Objekt aplikační logiky.</summary>
    public interface IGAppLogic
    {
    }
}
