using System;

using com.quavanex.collabdesignaccessimpl;

// Interfaces Java Class:
using com.quavanex.collabdesignaccess;

// Interfaces Java struct:
using com.quavanex.catjsystem.catjsyreplica;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.pprgenericws;
using com.quavanex.pprgenericws.pprvisualdef;

namespace com.quavanex.collabdesigngenericimpl
{
	/**
	 * Collaborative Generic services implementation.
	 */
	public class CollaborationGenericServicesImpl : IPPRGenericServices2
	{
		/**
		 * This method return users details of the currently logged in/authenticated user.
		 * service implementation. 
		 * @param iUserIdentity the login session info for a user
		 * @param oEnvironment
		 * @return 
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getUserInformation(UserNamePassword iUserIdentity,
		                                         ReplicaHolder oEnvironment)
		{
			// Get the instance of the data access using the singleton returned by the
			// static method "getAccess".
			IDataAccess	dataAccess = DataAccessFactory.getAccess();
			// A missing data access is reported as a NOT_INSTALLED status instead of an exception.
			// On that path oEnvironment is never written, so callers must check the Status before
			// reading the holder.
			if ( dataAccess != null)
				return dataAccess.getUserInformation(iUserIdentity,
								                     oEnvironment);
			else
				return new Status( "NOT_INSTALLED");
		}

		/**
		 * Perform Connexion of the user.
		 * @param iUserIdentity the login session info for a user
		 * @param iSelectedEnvironment
		 * @param oSessionId
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status sessionLogin(UserNamePassword iUserIdentity,
		                                   Replica iSelectedEnvironment,
		                                   SessionTokenHolder oSessionId )
		{
			// Each of these methods looks up the data access on every call rather than caching it
			// in a field, so the class itself holds no state between calls.
			IDataAccess	dataAccess = DataAccessFactory.getAccess();
			// On the NOT_INSTALLED path oSessionId stays untouched, so there is no session token
			// to pass to later calls or to sessionLogout.
			if ( dataAccess != null)
				return dataAccess.sessionLogin( iUserIdentity,
				                                iSelectedEnvironment,
				                                oSessionId);
			else
				return new Status( "NOT_INSTALLED");
		}

		/**
		 * Perform a Deconnexion for a selected environment .
		 * @param iSessionId
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status sessionLogout(SessionToken iSessionId)
		{
			// The null check here runs against the local variable, but the call below fetches the
			// data access again through getAccess(). The two are the same object only if
			// getAccess() keeps returning one instance.
			IDataAccess	dataAccess = DataAccessFactory.getAccess();
			if ( dataAccess != null)
				return DataAccessFactory.getAccess().sessionLogout( iSessionId);
			else
				return new Status( "NOT_INSTALLED");
		}

		/**
		 * Allow to get the list of packages definition.
		 * A package is a fragment of the model.
		 * This method returns the list of the packages built in the data model.
		 * Each package is described by :
		 *	its external identifier (Persistent Generic identifier). This identifier is present in all the Persistent Generic.
		 *	its internal identifier (internal). Each package has a unique internal identifier  which is used to designate package in the dat model.
		 *	its name. Each package contains a unique english name.
		 * As an exemple of package, we could talk about the Workspace package which contains all entities about workspace and Part package which contains part entities.
		 * @param iSessionId
		 * @param oPackages
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getPackagesDefinition(SessionToken iSessionId,
		                                            PackageDefinitionArrayHolder oPackages)
		{
			// From here on, each method calls getAccess() with no null check. The NOT_INSTALLED
			// status is therefore produced only by getUserInformation, sessionLogin and
			// sessionLogout; a null result here becomes a NullReferenceException instead of a
			// Status.
			return DataAccessFactory.getAccess().getPackagesDefinition( iSessionId, oPackages);
		}

		/**
		 * This method returns details about a whole list of classes beyond the Replica.
		 * Only the Collaborative classes are returned here.
		 * Each class includes the following informations : the internal identifier, the external identifier, the short definition and its icon.
		 * @param iSessionId for access to the services
		 * @param iPackages are the package identifiers needed to navigate
		 * @param oTypes contains classes short definition list
		 * @return a Status class
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getClassesShortDefinition(SessionToken iSessionId,
		                                                PackageIdentifier[] iPackages,
		                                                ClassIdentifierArrayHolder oTypes)
		{
			return DataAccessFactory.getAccess().getClassesShortDefinition( iSessionId, iPackages, oTypes);
		}

		/**
		 * For a selected class identified by its general class identifier, GetClassDefinition returns a Replica with this structure :
		 * Definition : 
		 *			externalIdentifier							//generic identifier
		 *			icon										// the icon of the current class
		 *			internalIdentifier							//internal identifier
		 *			name										// the class name
		 *			parents										// internal identifier of the parents
		 *			supers										// internal identifiers of the supers (abstract classes)
		 *			selections									// internal identifiers of the selections
		 *			fullDescription								// long description 
		 *			datamodelsInformation						// general information about the data model (package position, the pre type)
		 *			attributesInformation						// general information about the attributes
		 *			resolution									// resolution(s) used in the class definition
		 *			allowedOperators							// allowed operators
		 *			roles										// theses roles (super class of the sematic relations)
		 *			relationshipCategory							// relationship category
		 *Navigation : (these lists could either be empty or not)
		 *	children										// list of the children
		 *	synopticalNavigation							// synoptical navigations
		 *	override										// override navigations
		 *	regular											// relations
		 * @param iSessionId for access to the services
		 * @param iClassId identifies the selected class
		 * @param oClassDefinition
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getClassDefinition(SessionToken iSessionId,
		                                         ClassIdentifier iClassId,
		                                         ReplicaHolder oClassDefinition)
		{
			return DataAccessFactory.getAccess().getClassDefinition( iSessionId, iClassId, oClassDefinition);
		}

		/**
		 * For a selected class and all its contextual classes (SuperType of the semantic relations), GetAttributesDefinition returns a hierarchical Replica with all
		 * the attribute definitions.
		 * (internal identifier, external identifier, type, length, default value, value type (multivalued or not), displayed status)
		 * @param iSessionId for access to the services
		 * @param iType 
		 * @param iExtensions 
		 * @param iModeClause 
		 * @param oAttributes
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getAttributesDefinition(SessionToken iSessionId,
		                                               ClassIdentifier iType,
		                                               ClassIdentifier[] iExtensions,
		                                               ModeClause iModeClause,
		                                               ReplicaHolder oAttributes)
		{
			return DataAccessFactory.getAccess().getAttributesDefinition( iSessionId,
			                                                              iType,
			                                                              iExtensions,
			                                                              iModeClause,
			                                                              oAttributes);
		}

		/**
		 * For a selected list of class and extensions and for all their contextual classes (SuperType of the semantic relations), GetAttributesDefinitions returns a hierarchical Replica with all
		 * the attribute definitions.
		 * (internal identifier, external identifier, type, length, default value, value type (multivalued or not), displayed status)
		 * @param iSessionId
		 * @param iTypes
		 * @param iModeClause
		 * @param oAttributes
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getAttributesDefinitions(SessionToken iSessionId,
		                                               ClassAndExtensions[] iTypes,
		                                               ModeClause iModeClause,
		                                               ReplicaHolder oAttributes)
		{
			return DataAccessFactory.getAccess().getAttributesDefinitions( iSessionId,
			                                                               iTypes,
			                                                               iModeClause,
			                                                               oAttributes);
		}

		/**
		 * For a selected class and all its contextual classes (SuperType of the semantic relations), GetAttributesDisplayDefinition returns a hierarchical Replica with all
		 * the attribute definitions and the identifier of their display behavior.
		 * @param iSessionId for access to the services
		 * @param iType
		 * @param iExtensions 
		 * @param iModeClause 
		 * @param oAttributes gives the complete attribute definition (name, type): these attributes are also in oDisplayCharacteristics, 
		 * but they are not coupled with their appearance. This "semantic" approach enhances the productivity of the tool
		 * @param oDisplayCharacteristics gives the 'appearance' description
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getAttributesDisplayDefinition(SessionToken iSessionId,
		                                                     ClassIdentifier iType,
		                                                     ClassIdentifier[] iExtensions,
		                                                     ModeClause iModeClause,
		                                                     ReplicaHolder oAttributes,
		                                                     PPRDisplayDefinitionHolder oDisplayCharacteristics)
		{
			// oAttributes and oDisplayCharacteristics are filled in the same call, so a caller
			// reading one from a failed Status cannot expect the other to be consistent.
			return DataAccessFactory.getAccess().getAttributesDisplayDefinition( iSessionId,
			                                                                     iType,
			                                                                     iExtensions,
			                                                                     iModeClause,
			                                                                     oAttributes,
			                                                                     oDisplayCharacteristics);
		}

		/**
		 * For a selected list of class and extensions and for all their contextual classes (SuperType of the semantic relations), GetAttributesDisplayDefinitions returns a hierarchical Replica with all
		 * the attribute definitions and the identifier of their display behavior.
		 * @param iSessionId
		 * @param iTypes
		 * @param iModeClause
		 * @param oAttributes
		 * @param oDisplayCharacteristics
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getAttributesDisplayDefinitions(SessionToken iSessionId,
		                                                      ClassAndExtensions[] iTypes,
		                                                      ModeClause iModeClause,
		                                                      ReplicaHolder oAttributes,
		                                                      PPRDisplayDefinitionArrayHolder oDisplayCharacteristics)
		{
			return DataAccessFactory.getAccess().getAttributesDisplayDefinitions( iSessionId,
			                                                                      iTypes,
			                                                                      iModeClause,
			                                                                      oAttributes,
			                                                                      oDisplayCharacteristics);
		}

		/**
		 * Allow to create an object
		 * @param iSessionId
		 * @param iData
		 * @param oObjectIdentifier
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status createObject(SessionToken iSessionId,
		                                   Replica iData,
		                                   IdentifierHolder oObjectIdentifier)
		{
			return DataAccessFactory.getAccess().createObject( iSessionId,
			                                                   iData,
			                                                   oObjectIdentifier);
		}

		/**
		 * Create multiple objects at once. Returns a replica, which includes the list of the object
		 * identifiers of the created objects (the ObjectId should put under the tag iObjectsIdentifier).
		 * CreateObjects does not support the save mode (the CommitAndPurgeObjects method should be used).
		 * @param iSessionId
		 * @param replica
		 * @param oObjectIdentifiers
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status createObjects(SessionToken iSessionId,
		                                    Replica replica,
		                                    IdentifierArrayHolder oObjectIdentifiers)
		{
			// The replica is passed on unchanged. Any SaveMode entry in it reaches the data access
			// as is, since nothing here filters it out.
			return DataAccessFactory.getAccess().createObjects( iSessionId,
			                                                    replica,
			                                                    oObjectIdentifiers);
		}

		/**
		 * Allow to delete an object
		 * @param iSessionId
		 * @param iObjectIdentifier
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status deleteObject(SessionToken iSessionId,
		                                   Identifier iObjectIdentifier)
		{
			return DataAccessFactory.getAccess().deleteObject( iSessionId,
			                                                   iObjectIdentifier);
		}

		/**
		 * Allow to delete a list of objects.
		 * @param iSessionId
		 * @param iObjectIdentifiers
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status deleteObjects(SessionToken iSessionId,
		                                    Identifier[] iObjectIdentifiers)
		{
			// The identifier array is forwarded as given. Null, empty or duplicate entries are
			// left to the data access to handle.
			return DataAccessFactory.getAccess().deleteObjects( iSessionId,
			                                                    iObjectIdentifiers);
		}

		/**
		 * Allow to update a list of objects in replica.
		 * The replica structure is the one that is returned by a querying service :
		 *
		 *--object
		 *	ExternalIdentifier
		 *	name1	=	value1
		 *	name2	=	value2
		 *	name3	=	value3
		 *	 ...
		 *	link
		 *		direction
		 *		TargetExternalIdentifier
		 *			attributes
		 *	SaveMode
		 * 		Commit = 0 for persistent save (this is the default one).
		 * 		Commit = 1 for preview save (the method returns a replica of all created/modify/destroy
		 *			instances with the internal identifiers attribute set).
		 * 		Commit = 3 for Commit and Purge : the save is persistent but the temporary objects are removed from the session. 
		 * There can be several objects, relations or operator per call. An object is tagged either "object" or "link". Inside "link", the "direction" attribute define
		 * the link direction and the target extenal identifier.
		 *When the external identifer is filled, it means that the object/relation is already existed and will be updated.
		 *@param iSessionId
		 *@param replica
		 *@return
		 *@exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status updateObjects(SessionToken iSessionId,
		                                    Replica replica)
		{
			// The save mode is read from the SaveMode entry inside the replica, not from a
			// parameter. This layer does not inspect the replica, so the commit behaviour depends
			// only on its content and the data access.
			return DataAccessFactory.getAccess().updateObjects( iSessionId,
			                                                    replica);
		}

		/**
		 * Allow to retrieve informations about an object with a given external/internal identifier.
		 * The result replica has a specific structure (see PPR_Specifications.doc for more informations):
		 * <object>
		 *    <Definition>
		 *      <ExternalIdentifier> </ExternalIdentifier> ...and several attributes
		 *    </Definition>
		 * </object> 
		 * @param iSessionId
		 * @param iObjectIdentifier identifier of the selected object (internal or external)
		 * @param iSelectClause those of its attributes that should be selected
		 * @param oResults returns the object data in a Replica structure
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getObject(SessionToken iSessionId,
		                                Identifier iObjectIdentifier,
		                                SelectClause iSelectClause,
		                                ReplicaHolder oResults)
		{
			return DataAccessFactory.getAccess().getObject( iSessionId,
			                                                iObjectIdentifier,
			                                                iSelectClause,
			                                                oResults);
		}

		/**
		 * Allow to retrieve information about a list of objects with given external or internal identifiers. The Replica returned is a list of objects built the same
		 * way as in the GetObject method.
		 * @param iSessionId
		 * @param iIdentifiers
		 * @param iSelectClause
		 * @param oResults
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getObjects(SessionToken iSessionId,
		                                 Identifier[] iIdentifiers,
		                                 SelectClause iSelectClause,
		                                 ReplicaHolder oResults)
		{
			return DataAccessFactory.getAccess().getObjects( iSessionId,
			                                                 iIdentifiers,
			                                                 iSelectClause,
			                                                 oResults);
		}

		/**
		 * Allow to calculate the count of entities that will be returned when calling <I>QueryObjects</I> with the same
		 * parameters. 
		 * This method is introduced for user interface technical design purposes and not for user use.
		 * @param iSessionId
		 * @param iSelectExpression
		 * @param oResultsCount
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status queryObjectsCount(SessionToken iSessionId,
		                                        SelectExpression iSelectExpression,
		                                        IntHolder oResultsCount)
		{
			// No result or state is kept between this count and a later queryObjects call. Each is
			// a separate request to the data access with its own SelectExpression argument.
			return DataAccessFactory.getAccess().queryObjectsCount( iSessionId,
			                                                        iSelectExpression,
			                                                        oResultsCount);
		}

		/**
		 * Allow to retrieve informations about objects matching one or more criterion(s) with a syntax similar to a SQL query.
		 * @param iSessionId
		 * @param iSelectExpression select attributes to return
		 * @param StartRange start index of the result entities to be retrieved StartRange=0 is first entity
		 * @param EndRange end index of entities to be retrieved with EndRange=-1 being last entity
		 * @param oResults stores the results of the query.
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status queryObjects(SessionToken iSessionId,
		                                   SelectExpression iSelectExpression,
		                                   int StartRange,
		                                   int EndRange,
		                                   ReplicaHolder oResults)
		{
			// StartRange and EndRange go through with no checks here. Their meaning, including 0
			// for the first entity and -1 for the last, is decided entirely by the data access.
			return DataAccessFactory.getAccess().queryObjects( iSessionId,
			                                                   iSelectExpression,
			                                                   StartRange,
			                                                   EndRange,
			                                                   oResults);
		}

		/**
		 * Allow to calculate the number of entities that will be returned when calling <I>ExpandObject</I> with the same
		 * parameters as <I>ExpandObject</I>. This method is introduced for user interface technical design purposes and not for user use.
		 *Allow to traverse one or more relations from an object or from a set of objects.
		 *For example : to get all Persons having a help on an Operation, with a maximum of 25  (starting at index 0) by using following values of parameters : <Borne double>
		 *	iStartObjectIdentifierOperation12
		 *	TargetOperation
		 *	Forwards
		 *	0
		 *	DirectionAffectation
		 *	 <Borne double>
		 *		<StartRange>0</StartRange>
		 *		<EndRange>25</EndRange>
		 *	</Borne>
		 * @param iSessionId
		 * @param iStartObjectIdentifier
		 * @param iRelationName
		 * @param iDirection
		 * @param iSelectExpression
		 * @param iNumberOfLevels
		 * @param oNumberOfEntities
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status expandObjectCount(SessionToken iSessionId,
		                                        Identifier iStartObjectIdentifier,
		                                        string iRelationName,
		                                        DirEnum iDirection,
		                                        SelectExpression iSelectExpression,
		                                        int iNumberOfLevels,
		                                        IntHolder oNumberOfEntities)
		{
			// The count is produced by a separate data-access method from expandObject. This class
			// does nothing to keep the two in step; matching results rely on passing the same
			// arguments to both.
			return DataAccessFactory.getAccess().expandObjectCount( iSessionId,
			                                                        iStartObjectIdentifier,
			                                                        iRelationName,
			                                                        iDirection,
			                                                        iSelectExpression,
			                                                        iNumberOfLevels,
			                                                        oNumberOfEntities);
		}

		/**
		 * Allow to traverse one or more relations from an object or from a set of objects.
		 * @param iSessionId
		 * @param iStartObjectIdentifier
		 * @param iRelationName
		 * @param iDirection 1 = upwards, 2 = downwards, 3 = Any
		 * @param iSelectExpression let to select attributes to return
		 * @param iNumberOfLevels used for recursive expansion. 0 means all levels,1 means 1 level, 2 means 2 levels, etc
		 * @param oResults
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status expandObject(SessionToken iSessionId,
		                                   Identifier iStartObjectIdentifier,
		                                   string iRelationName,
		                                   DirEnum iDirection,
		                                   SelectExpression iSelectExpression,
		                                   int iNumberOfLevels,
		                                   ReplicaHolder oResults)
		{
			return DataAccessFactory.getAccess().expandObject( iSessionId,
			                                                   iStartObjectIdentifier,
			                                                   iRelationName,
			                                                   iDirection,
			                                                   iSelectExpression,
			                                                   iNumberOfLevels,
			                                                   oResults);
		}

		/**
		 * Allow to calculate the number of entities that will be returned when you call <I>ExpandObjects</I> with the same
		 * parameters. This method is introduced for user interface technical design purposes and not for user use.
		 * @param iSessionId
		 * @param iStartObjectIdentifiers
		 * @param iRelationName
		 * @param iDirection
		 * @param iSelectExpression
		 * @param iNumberOfLevels
		 * @param oNumberOfEntities
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status expandObjectsCount(SessionToken iSessionId,
		                                         Identifier[] iStartObjectIdentifiers,
		                                         string iRelationName,
		                                         DirEnum iDirection,
		                                         SelectExpression iSelectExpression,
		                                         int iNumberOfLevels,
		                                         IntHolder oNumberOfEntities)
		{
			return DataAccessFactory.getAccess().expandObjectsCount( iSessionId,
			                                                         iStartObjectIdentifiers,
			                                                         iRelationName,
			                                                         iDirection,
			                                                         iSelectExpression,
			                                                         iNumberOfLevels,
			                                                         oNumberOfEntities);
		}

		/**
		 * Allow to traverse one or more relations from an object or from a set of objects and returns a replica with objects and/or links, depending about the relation traversed.
		 * @param iSessionId
		 * @param iStartObjectIdentifiers
		 * @param iRelationName
		 * @param iDirection
		 * @param iNumberOfLevels
		 * @param iSelectExpression
		 * @param oResults
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status expandObjects(SessionToken iSessionId,
		                                    Identifier[] iStartObjectIdentifiers,
		                                    string iRelationName,
		                                    DirEnum iDirection,
		                                    int iNumberOfLevels,
		                                    SelectExpression iSelectExpression,
		                                    ReplicaHolder oResults)
		{
			// This call passes iNumberOfLevels before iSelectExpression, which is the reverse of
			// expandObject and both count methods. The arguments are positional, so keep this
			// order matched to the data-access signature when editing any of these calls.
			return DataAccessFactory.getAccess().expandObjects( iSessionId,
			                                                    iStartObjectIdentifiers,
			                                                    iRelationName,
			                                                    iDirection,
			                                                    iNumberOfLevels,
			                                                    iSelectExpression,
			                                                    oResults);
		}

		/**
		 * Allow to get the document content within a memory stream.
		 * Note : this method is deprecated. The returned stream is efficient only for WWW access (using SSL protocol). Therefore, use the getDocumentStream1 and getDocumentURL calls.
		 *@param iSessionId
		 *@param iObjectIdentifier
		 *@param oStreamedDocument
		 *@return
		 *@exception com.quavanex.catjwsinfra.CATServiceException
		 */
		[Obsolete(null, false)]
		public virtual Status getDocumentStream(SessionToken iSessionId,
		                                        Identifier iObjectIdentifier,
		                                        ReplicaHolder oStreamedDocument)
		{
			// The Obsolete attribute is built with error set to false, so callers get a warning
			// but still compile. The method stays because the implemented interface declares it.
			return DataAccessFactory.getAccess().getDocumentStream( iSessionId,
			                                                        iObjectIdentifier,
			                                                        oStreamedDocument);
		}

		/**
		 * Allow to get the document content within a memory stream.
		 * The MIME type of the document is obtained by the installation of DMAPI within the PLM service.
		 * @param iSessionId
		 * @param iObjectIdentifier
		 * @param oMime
		 * @param oStreamedDocument
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getDocumentStream1(SessionToken iSessionId,
		                                         Identifier iObjectIdentifier,
		                                         MimeInfoHolder oMime,
		                                         ReplicaHolder oStreamedDocument)
		{
			// Both oMime and oStreamedDocument are filled by the single data-access call. This
			// method writes neither of them itself.
			return DataAccessFactory.getAccess().getDocumentStream1( iSessionId,
			                                                         iObjectIdentifier,
			                                                         oMime,
			                                                         oStreamedDocument);
		}

		/**
		 * Allow to get the document url on server to request the document content. The returned URL is dependant of the kind of PPR Implementation used and the
		 * application installed. The service returns the StatusCode "ACCESS_URL_UNAVAILABLE" if the addressing of the document in not possible (this can be due
		 * to the way the data are arranged on the target data repository). The getDocumentStream1 can be used instead then. 
		 * @param iSessionId
		 * @param iObjectIdentifier
		 * @param oDocumentURL
		 * @return
		 * @exception com.quavanex.catjwsinfra.CATServiceException
		 */
		public virtual Status getDocumentURL(SessionToken iSessionId,
		                                     Identifier iObjectIdentifier,
		                                     StringHolder oDocumentURL)
		{
			// A status such as ACCESS_URL_UNAVAILABLE is returned here unchanged from the data
			// access. Callers decide on the fallback to getDocumentStream1 by looking at this
			// Status.
			return DataAccessFactory.getAccess().getDocumentURL( iSessionId,
			                                                     iObjectIdentifier,
			                                                     oDocumentURL);
		}

		// Methods added by the Microsoft VJ# .NET Upgrade Wizard for compatibility with the VJ++ class library.
		// These methods can usually be eliminated after the project is upgraded.
		public new virtual object MemberwiseClone()
		{
			// The value returned by ObjectImpl.clone is discarded. The object handed back is
			// always the one from base.MemberwiseClone, which is a shallow copy: fields are
			// copied, and referenced objects are shared with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			// The text comes from the J# runtime's Java-style object representation, not from the
			// .NET default of the full type name. Anything that parses or logs this string depends
			// on that format.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
