// Stand-in for the Batch SDK's Offer, which Batch.cs's delegates name.
namespace Batch
{
	public class Offer { }
}
