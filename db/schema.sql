create table persons (
    id serial primary key,
    accountname text not null unique,
    firstname text not null,
    lastname text not null,
    emailaddress text,
    isehbo boolean not null default false,
    isademlucht boolean not null default false,
    isbhvsv boolean not null default false,
    isontruimer boolean not null default false,
    isreceptie boolean not null default false,
    hasaed boolean not null default false,
    leaderid int references persons (id)
);

create table buildings (
    id serial primary key,
    name text not null,
    address text,
    city text,
    email text,
    telephone text,
    latitude double precision not null,
    longitude double precision not null
);

create table buildingpersons (
    buildingid int not null references buildings (id),
    personid int not null references persons (id),
    isguest boolean not null,
    primary key (buildingid, personid)
);

create table checkins (
    id serial primary key,
    buildingid int not null references buildings (id),
    personid int not null references persons (id),
    checkintype text not null,
    checkouttime timestamp
);
