// Stand-in for Unity IAP's namespace: StoreScript only imports it, so it holds nothing. An empty
// namespace is seen only inside its own assembly, so Assembly-CSharp compiles this file too.
namespace UnityEngine.Purchasing
{
}
