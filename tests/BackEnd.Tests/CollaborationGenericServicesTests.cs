/*
 * Exercises the generic collaboration service, job by job, with a data access that the constructor
 * names through COLLABDESIGN_DATA_ACCESS and that DataAccessFactory.getAccess creates by type
 * name. Each test gets a fresh instance and therefore a fresh session from the constructor, while
 * the helpers build request replicas (node), create objects (create), link three parts (chain),
 * expand from one object (expand) and read one attribute across a result (values).
 * DataAccessFactory keeps the access it creates in a static field, so objects made in one test can
 * still be there in another. Each test therefore checks only objects it created itself, found by
 * the identifiers that creation gave back.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.collabdesigngenericimpl;
using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;

namespace BackEnd.Tests
{
	/**
	 * The service's jobs, through the repository stand-in that the host's setting installs.
	 */
	public class CollaborationGenericServicesTests
	{
		/// <summary>
		/// findUser compares Name and Password exactly, so a changed value here makes every session
		/// login fail.
		/// </summary>
		private static readonly UserNamePassword USER = new UserNamePassword { userName = "designer", password = "secret" };

		private IPPRGenericServices2 services = new CollaborationGenericServicesImpl();
		private SessionToken session;

		public CollaborationGenericServicesTests()
		{
			// The value is an assembly-qualified type name, which Type.GetType needs to find a
			// class outside the calling assembly; it has to be set before the first call that
			// reaches DataAccessFactory.getAccess.
			Environment.SetEnvironmentVariable( "COLLABDESIGN_DATA_ACCESS", "CollabDesignRepository.RepositoryDataAccess, CollabDesignRepository");
			SessionTokenHolder login = new SessionTokenHolder();
			// The status is not checked: a failed login leaves session null, and isOpen then fails
			// for every later call, so the tests fail with INVALID_SESSION.
			services.sessionLogin( USER, new Replica( "Environment", "Design"), login);
			session = login.value;
		}

		private static ClassIdentifier type(string iClassId)
		{
			return new ClassIdentifier { internalIdentifier = iClassId };
		}

		private static Identifier[] identifiers(params string[] iExternalIdentifiers)
		{
			return iExternalIdentifiers.Select( identifier => new Identifier { externalIdentifier = identifier }).ToArray();
		}

		/** @return a node holding one child a name and value pair */
		private static Replica node(string iName, params string[] iPairs)
		{
			// The pairs are read two at a time, so an odd count throws on the missing value;
			// node("object", "Type", "Part") gives an object node with one child, Type = Part.
			Replica node = new Replica( iName, null);
			for ( int i = 0; i < iPairs.Length; i += 2)
				node.add( new Replica( iPairs[i], iPairs[i + 1]));
			return node;
		}

		private string create(params string[] iPairs)
		{
			IdentifierHolder created = new IdentifierHolder();
			// A failed creation fails the test here, rather than later on a null identifier.
			Assert.Equal( "OK", services.createObject( session, node( "object", iPairs), created).statusCode);
			return created.value.externalIdentifier;
		}

		private static string[] values(Replica iObjects, string iName)
		{
			// The ?. gives null for an object whose Definition lacks the attribute, for instance
			// one that a select clause left out.
			return iObjects.children.Select( oneObject => oneObject.getChild( "Definition").getChild( iName)?.value).ToArray();
		}

		/** A Uses B Uses C, linked by updateObjects. */
		private string[] chain()
		{
			string a = create( "Type", "Part", "Name", "A"), b = create( "Type", "Part", "Name", "B"), c = create( "Type", "Part", "Name", "C");
			// A's link is stored downwards as [Uses, A, B], and C's upward link is stored as
			// [Uses, B, C], so both read as the chain A to B to C.
			Replica links = new Replica( "objects", null).add( node( "object", "ExternalIdentifier", a).add( node( "link", "Relation", "Uses", "TargetExternalIdentifier", b)))
			                                             .add( node( "object", "ExternalIdentifier", c).add( node( "link", "Relation", "Uses", "TargetExternalIdentifier", b, "direction", "Upwards")));
			Assert.Equal( "OK", services.updateObjects( session, links).statusCode);
			return new string[] { a, b, c };
		}

		private string[] expand(string iStart, string iRelationName, DirEnum iDirection, int iNumberOfLevels)
		{
			ReplicaHolder results = new ReplicaHolder();
			// A null select expression filters nothing and keeps every attribute, so Name is
			// always there to read.
			Assert.Equal( "OK", services.expandObject( session, identifiers( iStart)[0], iRelationName, iDirection, null, iNumberOfLevels, results).statusCode);
			return values( results.value, "Name");
		}

		[Fact]
		public void logInAndOut()
		{
			UserNamePassword wrong = new UserNamePassword { userName = "designer", password = "wrong" };
			ReplicaHolder user = new ReplicaHolder();
			Assert.Equal( "LOGIN_FAILED", services.getUserInformation( wrong, user).statusCode);
			Assert.Equal( "OK", services.getUserInformation( USER, user).statusCode);
			// Replica.ToString indents each child one tab; the Name node is followed by every
			// Environment node of the user, in the order they appear.
			Assert.Equal( "User\n\tName = designer\n\tEnvironment = Design\n\tEnvironment = Review\n", user.value.ToString());
			SessionTokenHolder login = new SessionTokenHolder();
			// getChild returns the first Environment, Design, which sessionLogin matches by value.
			Assert.Equal( "LOGIN_FAILED", services.sessionLogin( wrong, user.value.getChild( "Environment"), login).statusCode);
			// The user is known, but none of their environments has the value Plant.
			Assert.Equal( "LOGIN_FAILED", services.sessionLogin( USER, new Replica( "Environment", "Plant"), login).statusCode);
			Assert.Equal( "OK", services.sessionLogin( USER, user.value.getChild( "Environment"), login).statusCode);
			Assert.Equal( "OK", services.sessionLogout( login.value).statusCode);
			// sessionLogout removed the token, so isOpen fails for it.
			Assert.Equal( "INVALID_SESSION", services.getPackagesDefinition( login.value, new PackageDefinitionArrayHolder()).statusCode);
			// HashSet.Remove returns false for a token that is already gone.
			Assert.Equal( "INVALID_SESSION", services.sessionLogout( login.value).statusCode);
		}

		[Fact]
		public void browseDataModel()
		{
			PackageDefinitionArrayHolder packages = new PackageDefinitionArrayHolder();
			Assert.Equal( "OK", services.getPackagesDefinition( session, packages).statusCode);
			Assert.Equal( new[] { "Product", "Document" }, packages.value.Select( package => package.name));
			ClassIdentifierArrayHolder classes = new ClassIdentifierArrayHolder();
			PackageIdentifier[] all = packages.value.Select( package => new PackageIdentifier { internalIdentifier = package.internalIdentifier }).ToArray();
			// Classes come package by package, in the order the identifiers are given, and within
			// each package in the order its Class nodes appear.
			Assert.Equal( "OK", services.getClassesShortDefinition( session, all, classes).statusCode);
			Assert.Equal( new[] { "Item", "Part", "Costing", "Document" }, classes.value.Select( oneClass => oneClass.name));
			ReplicaHolder definition = new ReplicaHolder();
			// By the order asserted above, index 1 is Part, and getClassDefinition returns its
			// whole Class node.
			Assert.Equal( "OK", services.getClassDefinition( session, classes.value[1], definition).statusCode);
			Assert.Equal( "Item", definition.value.getChild( "Definition").getChild( "Super").value);
			Assert.Equal( "Uses", definition.value.getChild( "Navigation").getChild( "Regular").value);
			// findClass matches the internal identifier only, and no class has Engine.
			Assert.Equal( "NOT_FOUND", services.getClassDefinition( session, type( "Engine"), definition).statusCode);
			Assert.Equal( "NOT_FOUND", services.getClassesShortDefinition( session, new[] { new PackageIdentifier { internalIdentifier = "Plant" } }, classes).statusCode);
		}

		[Fact]
		public void readAttributeDefinitions()
		{
			ReplicaHolder attributes = new ReplicaHolder();
			PPRDisplayDefinitionHolder display = new PPRDisplayDefinitionHolder();
			// addClass adds Part, then its super Item, then the extension Costing, each only once.
			Assert.Equal( "OK", services.getAttributesDisplayDefinition( session, type( "Part"), new[] { type( "Costing") }, null, attributes, display).statusCode);
			Assert.Equal( new[] { "Part", "Item", "Costing" }, attributes.value.children.Select( oneClass => oneClass.value));
			Assert.Equal( new[] { "Weight", "Material" }, attributes.value.children[0].children.Select( attribute => attribute.getChild( "InternalIdentifier").value));
			// Only attributes with a Display node are listed, class by class: Part's Weight and
			// Material, Item's Name, Costing's Cost.
			Assert.Equal( new[] { "Weight", "Material", "Name", "Cost" }, display.value.attributeIdentifiers);
			Assert.Equal( new[] { "NumberField", "ComboBox", "TextField", "NumberField" }, display.value.displayBehaviors);
			ClassAndExtensions[] types = { new ClassAndExtensions { type = type( "Part"), extensions = new[] { type( "Costing") } }, new ClassAndExtensions { type = type( "Document") } };
			PPRDisplayDefinitionArrayHolder displays = new PPRDisplayDefinitionArrayHolder();
			Assert.Equal( "OK", services.getAttributesDisplayDefinitions( session, types, null, attributes, displays).statusCode);
			// Class nodes already added for an earlier type are not added again, so Document is
			// the only new one.
			Assert.Equal( new[] { "Part", "Item", "Costing", "Document" }, attributes.value.children.Select( oneClass => oneClass.value));
			Assert.Equal( new[] { "Name" }, displays.value[1].attributeIdentifiers);
			// One unknown extension is enough: found is combined with &=, and
			// getAttributesDefinition hands on that status.
			Assert.Equal( "NOT_FOUND", services.getAttributesDefinition( session, type( "Part"), new[] { type( "Engine") }, null, attributes).statusCode);
		}

		[Fact]
		public void createAndReadObjects()
		{
			string gear = create( "Type", "Part", "Name", "Gear", "Weight", "2");
			IdentifierArrayHolder created = new IdentifierArrayHolder();
			Replica two = new Replica( "objects", null).add( node( "object", "Type", "Part", "Name", "Shaft")).add( node( "object", "Type", "Part", "Name", "Pin"));
			Assert.Equal( "OK", services.createObjects( session, two, created).statusCode);
			ReplicaHolder result = new ReplicaHolder();
			Assert.Equal( "OK", services.getObject( session, identifiers( gear)[0], new SelectClause { attributes = new[] { "Weight" } }, result).statusCode);
			// The select clause keeps Weight, plus the nodes in NOT_ATTRIBUTES (ExternalIdentifier
			// and Type), and drops Name.
			Assert.Equal( "object\n\tDefinition\n\t\tExternalIdentifier = " + gear + "\n\t\tType = Part\n\t\tWeight = 2\n", result.value.ToString());
			Assert.Equal( "OK", services.getObjects( session, created.value, null, result).statusCode);
			Assert.Equal( new[] { "Shaft", "Pin" }, values( result.value, "Name"));
			Assert.Equal( "NOT_FOUND", services.createObject( session, node( "object", "Type", "Engine"), new IdentifierHolder()).statusCode);
			// Identifiers are pre-incremented from zero, so the first is OBJ-1 and OBJ-0 never
			// exists.
			Assert.Equal( "NOT_FOUND", services.getObject( session, identifiers( "OBJ-0")[0], null, result).statusCode);
		}

		[Fact]
		public void updateAndLinkObjects()
		{
			string frame = create( "Type", "Part", "Name", "Frame", "Material", "Wood"), axle = create( "Type", "Part", "Name", "Axle");
			Replica update = new Replica( "objects", null)
				.add( node( "object", "ExternalIdentifier", frame, "Material", "Steel").add( node( "link", "Relation", "Uses", "TargetExternalIdentifier", axle)))
				.add( node( "object", "Type", "Part", "Name", "Wheel").add( node( "link", "Relation", "Uses", "TargetExternalIdentifier", axle, "direction", "Upwards")));
			Assert.Equal( "OK", services.updateObjects( session, update).statusCode);
			ReplicaHolder result = new ReplicaHolder();
			services.getObject( session, identifiers( frame)[0], null, result);
			Assert.Equal( "Steel", result.value.getChild( "Definition").getChild( "Material").value);
			// At depth 1, Frame reaches Axle; at depth 2, Axle reaches Wheel through the upward
			// link.
			Assert.Equal( new[] { "Axle", "Wheel" }, expand( frame, "Uses", DirEnum.Downwards, 0));
			Assert.Equal( "NOT_FOUND", services.updateObjects( session, new Replica( "objects", null).add( node( "object", "ExternalIdentifier", "OBJ-0"))).statusCode);
			Replica unknownTarget = node( "object", "ExternalIdentifier", frame).add( node( "link", "Relation", "Uses", "TargetExternalIdentifier", "OBJ-0"));
			// The target is checked only after the object's attributes are set, and the status is
			// NOT_FOUND.
			Assert.Equal( "NOT_FOUND", services.updateObjects( session, new Replica( "objects", null).add( unknownTarget)).statusCode);
		}

		[Fact]
		public void deleteObjects()
		{
			string[] abc = chain();
			// Deleting B also removes every link in which it is source or target, so A is left
			// with no links.
			Assert.Equal( "OK", services.deleteObject( session, identifiers( abc[1])[0]).statusCode);
			Assert.Empty( expand( abc[0], null, DirEnum.Any, 0));
			Assert.Equal( "OK", services.deleteObjects( session, identifiers( abc[0], abc[2])).statusCode);
			// A is gone already, so objects.Remove(null) returns false.
			Assert.Equal( "NOT_FOUND", services.deleteObject( session, identifiers( abc[0])[0]).statusCode);
		}

		[Fact]
		public void queryObjects()
		{
			foreach ( string name in new[] { "Nut", "Bolt", "Washer" })
				create( "Type", "Part", "Name", name, "Material", "Brass");
			create( "Type", "Document", "Name", "Nut", "Material", "Brass");
			SelectExpression brass = new SelectExpression { type = type( "Part"), whereClause = "Material = 'Brass'", selectClause = new SelectClause { attributes = new[] { "Name" } } };
			ReplicaHolder results = new ReplicaHolder();
			// The filter keeps the three brass Parts, in creation order (the Document is dropped
			// by type); starting at 1 with -1 takes all the rest, Bolt and Washer.
			Assert.Equal( "OK", services.queryObjects( session, brass, 1, -1, results).statusCode);
			Assert.Equal( new[] { "Bolt", "Washer" }, values( results.value, "Name"));
			// Only Name was selected, so Material is not copied.
			Assert.Null( results.value.children[0].getChild( "Definition").getChild( "Material"));
			// The range 0 to 1 is inclusive: Take(1 - 0 + 1) gives two objects.
			services.queryObjects( session, brass, 0, 1, results);
			Assert.Equal( new[] { "Nut", "Bolt" }, values( results.value, "Name"));
			IntHolder count = new IntHolder();
			Assert.Equal( "OK", services.queryObjectsCount( session, brass, count).statusCode);
			// The count runs the query with the range 0 to -1, so it counts every match.
			Assert.Equal( 3, count.value);
			brass.type = null;
			// AND is split case-insensitively and quotes are trimmed from values, so with no type
			// this matches the Part Nut and the Document Nut: 2.
			brass.whereClause = "Material = Brass and Name = 'Nut'";
			services.queryObjectsCount( session, brass, count);
			Assert.Equal( 2, count.value);
			brass.whereClause = "Material Brass";
			// The term has no "=", so filter returns INVALID_QUERY before any result is built.
			Assert.Equal( "INVALID_QUERY", services.queryObjects( session, brass, 0, -1, results).statusCode);
		}

		[Fact]
		public void expandObjects()
		{
			string[] abc = chain();
			// One level from A reaches only B.
			Assert.Equal( new[] { "B" }, expand( abc[0], "Uses", DirEnum.Downwards, 1));
			Assert.Equal( new[] { "B", "C" }, expand( abc[0], "Uses", DirEnum.Downwards, 0));
			// Upwards, a link leads from its target to its source: C reaches B, then B reaches A.
			Assert.Equal( new[] { "B", "A" }, expand( abc[2], "Uses", DirEnum.Upwards, 0));
			// With Any, both ends are followed; the links are scanned in the order they were
			// added, so A comes before C.
			Assert.Equal( new[] { "A", "C" }, expand( abc[1], null, DirEnum.Any, 1));
			// No link has the relation Contains, so nothing is reached.
			Assert.Empty( expand( abc[0], "Contains", DirEnum.Downwards, 0));
			IntHolder count = new IntHolder();
			Assert.Equal( "OK", services.expandObjectCount( session, identifiers( abc[0])[0], "Uses", DirEnum.Downwards, null, 0, count).statusCode);
			Assert.Equal( 2, count.value);
			Assert.Equal( "OK", services.expandObjectsCount( session, identifiers( abc[0], abc[2]), "Uses", DirEnum.Any, null, 1, count).statusCode);
			// Both start objects count as reached and are not returned; one level from A and C
			// adds only B, once.
			Assert.Equal( 1, count.value);
			ReplicaHolder results = new ReplicaHolder();
			SelectExpression named = new SelectExpression { whereClause = "Name = C" };
			// The expansion reaches B and C, and the where clause then keeps only C.
			Assert.Equal( "OK", services.expandObjects( session, identifiers( abc[0]), "Uses", DirEnum.Downwards, 0, named, results).statusCode);
			Assert.Equal( new[] { "C" }, values( results.value, "Name"));
			Assert.Equal( "NOT_FOUND", services.expandObject( session, identifiers( "OBJ-0")[0], null, DirEnum.Any, null, 0, results).statusCode);
		}

		[Fact]
		public void readDocuments()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText( file, "drawing");
			// The File attribute holds a full path, which documentFile checks with File.Exists.
			Identifier document = identifiers( create( "Type", "Document", "Name", "Plan", "File", file, "MimeType", "text/plain"))[0];
			ReplicaHolder stream = new ReplicaHolder();
			Assert.Equal( "OK", services.getDocumentStream( session, document, stream).statusCode);
			// The Stream node holds the file's bytes in Base64.
			Assert.Equal( "drawing", Encoding.UTF8.GetString( Convert.FromBase64String( stream.value.getChild( "Stream").value)));
			MimeInfoHolder mime = new MimeInfoHolder();
			Assert.Equal( "OK", services.getDocumentStream1( session, document, mime, stream).statusCode);
			Assert.Equal( "text/plain", mime.value.mimeType);
			StringHolder url = new StringHolder();
			Assert.Equal( "OK", services.getDocumentURL( session, document, url).statusCode);
			// Path.GetTempFileName gives a full path, so GetFullPath leaves it unchanged and both
			// URIs agree.
			Assert.Equal( new Uri( file).AbsoluteUri, url.value);
			File.Delete( file);
			// After the delete, documentFile finds the object but not its file.
			Assert.Equal( "ACCESS_URL_UNAVAILABLE", services.getDocumentURL( session, document, url).statusCode);
			// getDocumentStream1 turns ACCESS_URL_UNAVAILABLE into NOT_FOUND.
			Assert.Equal( "NOT_FOUND", services.getDocumentStream1( session, document, mime, stream).statusCode);
			Assert.Equal( "NOT_FOUND", services.getDocumentURL( session, identifiers( "OBJ-0")[0], url).statusCode);
		}
	}
}
