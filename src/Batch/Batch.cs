/*
 * Data holders for Batch results: an error type with an optional list of apps, catalog items with
 * an optional bundle alias, and two item kinds that add either a quantity or a value with a time
 * to live. Every property has a protected setter, so values are set through constructors or
 * subclasses.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Batch {
	public class CodeErrorInfo{
		public CodeErrorInfo() {}

		/// <summary>
		/// A null list leaves MissingApplications null rather than empty. HasMissingApplications
		/// treats a null list and an empty list the same way.
		/// </summary>
		public CodeErrorInfo(CodeErrorInfoType type, List<Application> MissingApplications = null) {
			this.Type = type;
            if (MissingApplications != null)
            {
                this.MissingApplications = MissingApplications;
            }
		}

		public CodeErrorInfoType Type { get; protected set; }

		public List<Application> MissingApplications { get; protected set; }

		public bool HasMissingApplications() {
			return MissingApplications != null && MissingApplications.Count > 0; 
		}
	}
	
	public class Item  {
		public Item() { }

		public Item(string reference, string bundleRef) {
			// Only this constructor rejects a null reference; the parameterless one leaves
			// Reference null. A null bundleRef is allowed and makes IsInBundle return false.
			if (reference == null) {
				throw new ArgumentNullException();
			}
			this.Reference= reference;
			this.BundleReference = bundleRef;
		}
		
		//The Catalog Item's alias as it appears in the Batch dashboard (see documentation)
		public String Reference { get; protected set;}
		
		//The bundle alias from which the item was delivered
		public String BundleReference { get; protected set;}

		public bool IsInBundle() {
			return this.BundleReference != null; 
		}
	}
	
	public class Application{
		public Application() { }

		/// <summary>
		/// Exactly one of Scheme or BundleId is set, chosen by isScheme. The other stays null, and
		/// HasScheme and HasBundleId report which one was set.
		/// </summary>
		public Application(string value, bool isScheme) {
			if (isScheme) {
				this.Scheme = value;
			} else {
				this.BundleId = value;
			}
		}
		public String BundleId { get; protected set;}

		public String Scheme { get; protected set;}

		public bool HasScheme() {
			return this.Scheme != null; 
		}

		public bool HasBundleId() {
			return this.BundleId != null; 
		}

	}	
	
	//A virtual currency argument of AwardResultInfo see documentation
	public class Resource : Item {
		
		public Resource() { }

        public Resource(string reference, string bundleRef, int quantity)
            : base(reference, bundleRef) {
			this.Quantity = quantity;
		}
        public int Quantity { get; protected set; }
	}

	//A virtual good or currency argument of AwardResultInfo see documentation
	public class Feature : Item {
		public Feature() { }

        public Feature(string reference, string bundleRef, string value, long ttl)
            : base(reference, bundleRef) {
			this.Value = value;
			this.Ttl = ttl;
		}
        public string Value { get; protected set; }

        public long Ttl { get; protected set; }
		
		public bool HasValue() {
			return this.Value != null; 
		}
		
		/// <summary>
		/// A Ttl of zero or below counts as lifetime, so Ttl 0 or -1 gives true and Ttl 3600 gives
		/// false.
		/// </summary>
		public bool IsLifetime() {
			return this.Ttl <= 0; 
		}
		
	}

	public class UserProfile {
		public UserProfile() { }

		public virtual string CustomUserID { get; set; }

		public virtual string ApplicationLanguage { get; set; }

		public virtual string ApplicationRegion { get; set; }
	}

}
