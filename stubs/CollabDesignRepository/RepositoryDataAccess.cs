// Stand-in for the ELNEVIA collaborative design data repository, the PLM server behind the data access:
// reads its users and data model from Repository.xml and keeps its sessions, objects and links in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using com.quavanex.collabdesignaccess;
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;

namespace CollabDesignRepository
{
	/**
	 * Data access to an in-memory repository.
	 */
	public class RepositoryDataAccess : IDataAccess
	{
		/** The nodes of an object's data that are no attributes. */
		private static readonly string[] NOT_ATTRIBUTES = { "Type", "ExternalIdentifier", "link", "SaveMode" };

		private Replica repository;
		private HashSet<string> sessions = new HashSet<string>();
		/** The objects, in creation order. */
		private List<Replica> objects = new List<Replica>();
		/** The links: relation name, source and target external identifiers. */
		private List<string[]> links = new List<string[]>();
		private int lastIdentifier;

		public RepositoryDataAccess()
		{
			string file = Environment.GetEnvironmentVariable( "COLLABDESIGN_REPOSITORY")
				?? Path.Combine( Path.GetDirectoryName( typeof( RepositoryDataAccess).Assembly.Location), "Repository.xml");
			repository = read( XElement.Load( file));
		}

		/**
		 * @return the element as a replica: its name, the text of a leaf, its child elements
		 */
		private static Replica read(XElement iElement)
		{
			Replica replica = new Replica( iElement.Name.LocalName, iElement.HasElements ? null : iElement.Value);
			foreach ( XElement child in iElement.Elements())
				replica.add( read( child));
			return replica;
		}

		private static string valueOf(Replica iReplica, string iName)
		{
			return iReplica.getChild( iName)?.value;
		}

		private static IEnumerable<Replica> children(Replica iReplica, string iName)
		{
			return iReplica.children.Where( child => child.name == iName);
		}

		private bool isOpen(SessionToken iSessionId)
		{
			return sessions.Contains( iSessionId?.token);
		}

		/**
		 * @return the user of that name and password, or null
		 */
		private Replica findUser(UserNamePassword iUserIdentity)
		{
			return children( repository, "User").FirstOrDefault( user => valueOf( user, "Name") == iUserIdentity.userName
			                                                            && valueOf( user, "Password") == iUserIdentity.password);
		}

		public Status getUserInformation(UserNamePassword iUserIdentity, ReplicaHolder oEnvironment)
		{
			Replica user = findUser( iUserIdentity);
			if ( user == null)
				return new Status( "LOGIN_FAILED");
			oEnvironment.value = new Replica( "User", null).add( user.getChild( "Name"));
			oEnvironment.value.children.AddRange( children( user, "Environment"));
			return new Status( "OK");
		}

		public Status sessionLogin(UserNamePassword iUserIdentity, Replica iSelectedEnvironment, SessionTokenHolder oSessionId)
		{
			Replica user = findUser( iUserIdentity);
			if ( user == null || !children( user, "Environment").Any( environment => environment.value == iSelectedEnvironment.value))
				return new Status( "LOGIN_FAILED");
			oSessionId.value = new SessionToken { token = Guid.NewGuid().ToString() };
			sessions.Add( oSessionId.value.token);
			return new Status( "OK");
		}

		public Status sessionLogout(SessionToken iSessionId)
		{
			return new Status( sessions.Remove( iSessionId?.token) ? "OK" : "INVALID_SESSION");
		}

		/**
		 * @return the class of that internal identifier, or null
		 */
		private Replica findClass(string iClassId)
		{
			return children( repository, "Package").SelectMany( package => children( package, "Class"))
			                                       .FirstOrDefault( oneClass => valueOf( oneClass.getChild( "Definition"), "InternalIdentifier") == iClassId);
		}

		public Status getPackagesDefinition(SessionToken iSessionId, PackageDefinitionArrayHolder oPackages)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			oPackages.value = children( repository, "Package").Select( package => new PackageDefinition {
				externalIdentifier = valueOf( package, "ExternalIdentifier"),
				internalIdentifier = valueOf( package, "InternalIdentifier"),
				name = valueOf( package, "Name") }).ToArray();
			return new Status( "OK");
		}

		public Status getClassesShortDefinition(SessionToken iSessionId, PackageIdentifier[] iPackages, ClassIdentifierArrayHolder oTypes)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			List<ClassIdentifier> types = new List<ClassIdentifier>();
			foreach ( PackageIdentifier identifier in iPackages)
			{
				Replica package = children( repository, "Package").FirstOrDefault( one => valueOf( one, "InternalIdentifier") == identifier.internalIdentifier);
				if ( package == null)
					return new Status( "NOT_FOUND");
				foreach ( Replica definition in children( package, "Class").Select( oneClass => oneClass.getChild( "Definition")))
					types.Add( new ClassIdentifier {
						internalIdentifier = valueOf( definition, "InternalIdentifier"),
						externalIdentifier = valueOf( definition, "ExternalIdentifier"),
						name = valueOf( definition, "Name") });
			}
			oTypes.value = types.ToArray();
			return new Status( "OK");
		}

		public Status getClassDefinition(SessionToken iSessionId, ClassIdentifier iClassId, ReplicaHolder oClassDefinition)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			oClassDefinition.value = findClass( iClassId.internalIdentifier);
			return new Status( oClassDefinition.value == null ? "NOT_FOUND" : "OK");
		}

		/**
		 * Adds a Class node holding its Attribute nodes for the class and each of its supers, where not there yet.
		 * @return false where the class is unknown
		 */
		private bool addClass(Replica ioClasses, string iClassId)
		{
			Replica definition = findClass( iClassId)?.getChild( "Definition");
			if ( definition != null && !ioClasses.children.Exists( oneClass => oneClass.value == iClassId))
			{
				Replica attributes = new Replica( "Class", iClassId);
				attributes.children.AddRange( children( definition, "Attribute"));
				ioClasses.add( attributes);
				foreach ( Replica super in children( definition, "Super"))
					addClass( ioClasses, super.value);
			}
			return definition != null;
		}

		public Status getAttributesDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			return getAttributesDisplayDefinition( iSessionId, iType, iExtensions, iModeClause, oAttributes, new PPRDisplayDefinitionHolder());
		}

		public Status getAttributesDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes)
		{
			return getAttributesDisplayDefinitions( iSessionId, iTypes, iModeClause, oAttributes, new PPRDisplayDefinitionArrayHolder());
		}

		public Status getAttributesDisplayDefinition(SessionToken iSessionId, ClassIdentifier iType, ClassIdentifier[] iExtensions, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionHolder oDisplayCharacteristics)
		{
			PPRDisplayDefinitionArrayHolder displays = new PPRDisplayDefinitionArrayHolder();
			Status status = getAttributesDisplayDefinitions( iSessionId,
			                                                 new ClassAndExtensions[] { new ClassAndExtensions { type = iType, extensions = iExtensions } },
			                                                 iModeClause,
			                                                 oAttributes,
			                                                 displays);
			oDisplayCharacteristics.value = displays.value?[0];
			return status;
		}

		/**
		 * Gives one Class node for each type, each of its supers and each of its extensions, and for each type the display
		 * definition of those of their attributes that have a display behavior.
		 */
		public Status getAttributesDisplayDefinitions(SessionToken iSessionId, ClassAndExtensions[] iTypes, ModeClause iModeClause, ReplicaHolder oAttributes, PPRDisplayDefinitionArrayHolder oDisplayCharacteristics)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			Replica attributes = new Replica( "Attributes", null);
			List<PPRDisplayDefinition> displays = new List<PPRDisplayDefinition>();
			foreach ( ClassAndExtensions type in iTypes)
			{
				Replica classes = new Replica( "Attributes", null);
				bool found = addClass( classes, type.type.internalIdentifier);
				foreach ( ClassIdentifier extension in type.extensions ?? new ClassIdentifier[0])
					found &= addClass( classes, extension.internalIdentifier);
				if ( !found)
					return new Status( "NOT_FOUND");
				List<Replica> displayed = new List<Replica>();
				foreach ( Replica oneClass in classes.children)
				{
					if ( !attributes.children.Exists( added => added.value == oneClass.value))
						attributes.add( oneClass);
					displayed.AddRange( oneClass.children.Where( attribute => attribute.getChild( "Display") != null));
				}
				displays.Add( new PPRDisplayDefinition {
					classIdentifier = type.type.internalIdentifier,
					attributeIdentifiers = displayed.Select( attribute => valueOf( attribute, "InternalIdentifier")).ToArray(),
					displayBehaviors = displayed.Select( attribute => valueOf( attribute, "Display")).ToArray() });
			}
			oAttributes.value = attributes;
			oDisplayCharacteristics.value = displays.ToArray();
			return new Status( "OK");
		}

		/**
		 * @return the object of that external identifier, or null
		 */
		private Replica findObject(string iExternalIdentifier)
		{
			return objects.Find( oneObject => attributeOf( oneObject, "ExternalIdentifier") == iExternalIdentifier);
		}

		private static string attributeOf(Replica iObject, string iName)
		{
			return valueOf( iObject.getChild( "Definition"), iName);
		}

		/**
		 * Sets (adds or replaces) the attributes that the data gives.
		 */
		private static void setAttributes(Replica ioDefinition, Replica iData)
		{
			foreach ( Replica attribute in iData.children.Where( child => !NOT_ATTRIBUTES.Contains( child.name)))
			{
				ioDefinition.children.Remove( ioDefinition.getChild( attribute.name));
				ioDefinition.add( new Replica( attribute.name, attribute.value));
			}
		}

		/**
		 * Creates the object that the data gives: its Type, and one node an attribute.
		 * @return its new identifier, or null where its class is unknown
		 */
		private Identifier create(Replica iData)
		{
			string type = valueOf( iData, "Type");
			if ( findClass( type) == null)
				return null;
			Identifier identifier = new Identifier { externalIdentifier = "OBJ-" + ++lastIdentifier };
			Replica definition = new Replica( "Definition", null).add( new Replica( "ExternalIdentifier", identifier.externalIdentifier))
			                                                     .add( new Replica( "Type", type));
			setAttributes( definition, iData);
			objects.Add( new Replica( "object", null).add( definition));
			return identifier;
		}

		public Status createObject(SessionToken iSessionId, Replica iData, IdentifierHolder oObjectIdentifier)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			oObjectIdentifier.value = create( iData);
			return new Status( oObjectIdentifier.value == null ? "NOT_FOUND" : "OK");
		}

		public Status createObjects(SessionToken iSessionId, Replica replica, IdentifierArrayHolder oObjectIdentifiers)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			oObjectIdentifiers.value = children( replica, "object").Select( create).ToArray();
			return new Status( oObjectIdentifiers.value.Contains( null) ? "NOT_FOUND" : "OK");
		}

		public Status deleteObject(SessionToken iSessionId, Identifier iObjectIdentifier)
		{
			return deleteObjects( iSessionId, new Identifier[] { iObjectIdentifier });
		}

		public Status deleteObjects(SessionToken iSessionId, Identifier[] iObjectIdentifiers)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			foreach ( string identifier in iObjectIdentifiers.Select( oneIdentifier => oneIdentifier.externalIdentifier))
			{
				if ( !objects.Remove( findObject( identifier)))
					return new Status( "NOT_FOUND");
				links.RemoveAll( link => link[1] == identifier || link[2] == identifier);
			}
			return new Status( "OK");
		}

		/**
		 * Updates each object that has an ExternalIdentifier, creates the others, then adds their links.
		 */
		public Status updateObjects(SessionToken iSessionId, Replica replica)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			foreach ( Replica data in children( replica, "object"))
			{
				string identifier = valueOf( data, "ExternalIdentifier") ?? create( data)?.externalIdentifier;
				Replica updated = findObject( identifier);
				if ( updated == null)
					return new Status( "NOT_FOUND");
				setAttributes( updated.getChild( "Definition"), data);
				foreach ( Replica link in children( data, "link"))
				{
					string target = valueOf( link, "TargetExternalIdentifier");
					if ( findObject( target) == null)
						return new Status( "NOT_FOUND");
					string relation = valueOf( link, "Relation");
					links.Add( valueOf( link, "direction") == "Upwards" ? new[] { relation, target, identifier } : new[] { relation, identifier, target });
				}
			}
			return new Status( "OK");
		}

		/**
		 * @return the objects node of the objects, each with its identifier, its type and the attributes that the clause
		 * names (all where it names none)
		 */
		private static Replica results(IEnumerable<Replica> iObjects, SelectClause iSelectClause)
		{
			string[] names = iSelectClause?.attributes;
			Replica results = new Replica( "objects", null);
			foreach ( Replica oneObject in iObjects)
			{
				Replica definition = new Replica( "Definition", null);
				foreach ( Replica attribute in oneObject.getChild( "Definition").children)
					if ( names == null || names.Length == 0 || NOT_ATTRIBUTES.Contains( attribute.name) || names.Contains( attribute.name))
						definition.add( new Replica( attribute.name, attribute.value));
				results.add( new Replica( "object", null).add( definition));
			}
			return results;
		}

		public Status getObject(SessionToken iSessionId, Identifier iObjectIdentifier, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			Status status = getObjects( iSessionId, new Identifier[] { iObjectIdentifier }, iSelectClause, oResults);
			oResults.value = oResults.value?.getChild( "object");
			return status;
		}

		public Status getObjects(SessionToken iSessionId, Identifier[] iIdentifiers, SelectClause iSelectClause, ReplicaHolder oResults)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			List<Replica> found = iIdentifiers.Select( identifier => findObject( identifier.externalIdentifier)).ToList();
			if ( found.Contains( null))
				return new Status( "NOT_FOUND");
			oResults.value = results( found, iSelectClause);
			return new Status( "OK");
		}

		/**
		 * Keeps the objects of the expression's type (any where it has none) that match its where clause: terms
		 * "Attribute = 'value'" joined by AND.
		 * @return null, or the status INVALID_QUERY where a term has no "="
		 */
		private static Status filter(SelectExpression iSelectExpression, List<Replica> ioObjects)
		{
			if ( iSelectExpression?.type != null)
				ioObjects.RemoveAll( oneObject => attributeOf( oneObject, "Type") != iSelectExpression.type.internalIdentifier);
			if ( string.IsNullOrWhiteSpace( iSelectExpression?.whereClause))
				return null;
			foreach ( string term in Regex.Split( iSelectExpression.whereClause, @"\s+AND\s+", RegexOptions.IgnoreCase))
			{
				string[] sides = term.Split( '=', 2);
				if ( sides.Length < 2)
					return new Status( "INVALID_QUERY");
				ioObjects.RemoveAll( oneObject => attributeOf( oneObject, sides[0].Trim()) != sides[1].Trim().Trim( '\''));
			}
			return null;
		}

		/**
		 * Gives the number of objects in the results.
		 * @return the status
		 */
		private static Status count(Status iStatus, ReplicaHolder iResults, IntHolder oCount)
		{
			oCount.value = iResults.value?.children.Count ?? 0;
			return iStatus;
		}

		public Status queryObjectsCount(SessionToken iSessionId, SelectExpression iSelectExpression, IntHolder oResultsCount)
		{
			ReplicaHolder results = new ReplicaHolder();
			return count( queryObjects( iSessionId, iSelectExpression, 0, -1, results), results, oResultsCount);
		}

		public Status queryObjects(SessionToken iSessionId, SelectExpression iSelectExpression, int StartRange, int EndRange, ReplicaHolder oResults)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			List<Replica> found = new List<Replica>( objects);
			Status status = filter( iSelectExpression, found);
			if ( status != null)
				return status;
			oResults.value = results( found.Skip( StartRange).Take( EndRange == -1 ? found.Count : EndRange - StartRange + 1), iSelectExpression?.selectClause);
			return new Status( "OK");
		}

		public Status expandObjectCount(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			return expandObjectsCount( iSessionId, new Identifier[] { iStartObjectIdentifier }, iRelationName, iDirection, iSelectExpression, iNumberOfLevels, oNumberOfEntities);
		}

		public Status expandObject(SessionToken iSessionId, Identifier iStartObjectIdentifier, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, ReplicaHolder oResults)
		{
			return expandObjects( iSessionId, new Identifier[] { iStartObjectIdentifier }, iRelationName, iDirection, iNumberOfLevels, iSelectExpression, oResults);
		}

		public Status expandObjectsCount(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, SelectExpression iSelectExpression, int iNumberOfLevels, IntHolder oNumberOfEntities)
		{
			ReplicaHolder results = new ReplicaHolder();
			return count( expandObjects( iSessionId, iStartObjectIdentifiers, iRelationName, iDirection, iNumberOfLevels, iSelectExpression, results), results, oNumberOfEntities);
		}

		/**
		 * Gives the objects reached from the start objects along the links of the relation (any where none is named), each once,
		 * level by level (0: all levels), then filtered and selected by the expression.
		 */
		public Status expandObjects(SessionToken iSessionId, Identifier[] iStartObjectIdentifiers, string iRelationName, DirEnum iDirection, int iNumberOfLevels, SelectExpression iSelectExpression, ReplicaHolder oResults)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			List<string> reached = iStartObjectIdentifiers.Select( identifier => identifier.externalIdentifier).ToList();
			if ( reached.Any( identifier => findObject( identifier) == null))
				return new Status( "NOT_FOUND");
			int starts = reached.Count;
			List<string> level = new List<string>( reached);
			for ( int depth = 0; level.Count > 0 && ( iNumberOfLevels == 0 || depth < iNumberOfLevels); depth++)
			{
				List<string> next = new List<string>();
				// A link leads from its source (1) to its target (2) downwards, from its target to its source upwards.
				foreach ( string[] link in links.Where( link => string.IsNullOrEmpty( iRelationName) || link[0] == iRelationName))
					for ( int from = 1; from <= 2; from++)
						if ( (int) iDirection != from && level.Contains( link[from]) && !reached.Contains( link[3 - from]))
						{
							reached.Add( link[3 - from]);
							next.Add( link[3 - from]);
						}
				level = next;
			}
			List<Replica> found = reached.Skip( starts).Select( findObject).ToList();
			Status status = filter( iSelectExpression, found);
			if ( status != null)
				return status;
			oResults.value = results( found, iSelectExpression?.selectClause);
			return new Status( "OK");
		}

		/**
		 * Gives the file that the document object names.
		 * @return OK where the file exists, ACCESS_URL_UNAVAILABLE where it does not
		 */
		private Status documentFile(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oFile)
		{
			if ( !isOpen( iSessionId))
				return new Status( "INVALID_SESSION");
			Replica document = findObject( iObjectIdentifier.externalIdentifier);
			if ( document == null)
				return new Status( "NOT_FOUND");
			oFile.value = attributeOf( document, "File");
			return new Status( File.Exists( oFile.value) ? "OK" : "ACCESS_URL_UNAVAILABLE");
		}

		public Status getDocumentStream(SessionToken iSessionId, Identifier iObjectIdentifier, ReplicaHolder oStreamedDocument)
		{
			return getDocumentStream1( iSessionId, iObjectIdentifier, new MimeInfoHolder(), oStreamedDocument);
		}

		public Status getDocumentStream1(SessionToken iSessionId, Identifier iObjectIdentifier, MimeInfoHolder oMime, ReplicaHolder oStreamedDocument)
		{
			StringHolder file = new StringHolder();
			Status status = documentFile( iSessionId, iObjectIdentifier, file);
			if ( status.statusCode == "ACCESS_URL_UNAVAILABLE")
				return new Status( "NOT_FOUND");
			if ( status.statusCode != "OK")
				return status;
			oMime.value = new MimeInfo { mimeType = attributeOf( findObject( iObjectIdentifier.externalIdentifier), "MimeType") };
			oStreamedDocument.value = new Replica( "Document", null).add( new Replica( "Stream", Convert.ToBase64String( File.ReadAllBytes( file.value))));
			return status;
		}

		public Status getDocumentURL(SessionToken iSessionId, Identifier iObjectIdentifier, StringHolder oDocumentURL)
		{
			StringHolder file = new StringHolder();
			Status status = documentFile( iSessionId, iObjectIdentifier, file);
			if ( status.statusCode == "OK")
				oDocumentURL.value = new Uri( Path.GetFullPath( file.value)).AbsoluteUri;
			return status;
		}
	}
}
