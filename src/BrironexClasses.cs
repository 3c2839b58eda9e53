// The namespace of the host program's shared classes, which the controls import.
namespace BrironexClasses
{
}
