// Stand-in for the tweening library: MoveScripts imports the namespace and uses none of it.
namespace DG.Tweening
{
}
